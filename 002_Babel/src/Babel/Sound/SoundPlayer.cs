using System;
using System.Runtime.InteropServices;

using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Sound
{
    /// <summary>
    /// Summary description for SoundPlayer.
    /// </summary>
    class SoundPlayer : ISoundPlayer
    {
        private byte[] soundBytesDialog = BabelBasicResources.Dialog;
        // pinned for the player's life: the asynchronous sound is read from it after the call returns
        private GCHandle soundHandleDialog;
        private bool enabled = true;

        /// <summary>
        /// Flags as defined in PInvoke.net
        /// </summary>
        private enum Flags
        {
            SND_SYNC = 0,
            SND_ASYNC = 1,
            SND_NODEFAULT = 2,
            SND_MEMORY = 4,
            SND_LOOP = 8,
            SND_NOSTOP = 16,
            SND_NOWAIT = 8192,
            SND_ALIAS = 65536,
            SND_ALIAS_ID = 1114112,
            SND_FILENAME = 131072,
            SND_RESOURCE = 262148
        }
        [ DllImport ( "CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true )]
        private static extern Int32 WCE_PlaySoundBytes ( byte[] szSound, IntPtr hMod, Int32 flags );
        public SoundPlayer()
        {
            soundHandleDialog = GCHandle.Alloc(soundBytesDialog, GCHandleType.Pinned);
            // be sure the sound library is loaded at startup
            // so the application does not need to wait later
            byte[] empty = new byte[0];
            WCE_PlaySoundBytes ( empty, (IntPtr) 0, (int) (Flags.SND_ASYNC | Flags.SND_MEMORY) );
        }

        #region ISoundPlayer Members

        /// <summary>
        /// Play the dialog sound
        /// </summary>
        public void PlayDialog()
        {
            if (this.enabled)
            {
                WCE_PlaySoundBytes(soundBytesDialog, (IntPtr)0, (int)(Flags.SND_ASYNC | Flags.SND_MEMORY));
            }
        }

        public bool Enabled
        {
            set
            {
                this.enabled = value;
            }
        }
        #endregion
    }
}
