namespace Vallalor.Babel.Sound
{
	/// <summary>
	/// Summary description for ISoundPlayer.
	/// </summary>
	public interface ISoundPlayer
    {
		void PlayDialog();
        /// <summary>
        /// Write-only, so callers cannot ask whether sound is on.
        /// </summary>
        bool Enabled
        {
            set;
        }
	}
}
