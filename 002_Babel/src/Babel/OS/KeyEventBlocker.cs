using System;

namespace Vallalor.Babel.OS
{
    /// <summary>
    /// Singleton to handle message blocking on windows
    /// </summary>
    class KeyEventBlocker
    {
        /// <summary>
        /// Built once when the type is first used, so trash is chosen a single time per run.
        /// </summary>
        static KeyEventBlocker instance = new KeyEventBlocker();

        IKeyEventTrash trash;
        private KeyEventBlocker()
        {
            try
            {
                // The assembly and type are found by name at runtime. Any failure, including a
                // null from the as-cast, ends in the dummy, so trash is never null.
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load("SymbolControls");
                this.trash = asm.CreateInstance("Vallalor.Babel.OS.SymbolKeyEventTrash") as IKeyEventTrash;

                // bullet prove:
                if (this.trash == null)
                {
                    throw new NullReferenceException();
                }
             }
            catch(Exception)
            {
                this.trash = new DummyKeyEventTrash();
            }
        }

        /// <summary>
        /// Block babel from receiving unwanted rshift messages
        /// </summary>
        /// <param name="handle">IntPtr of the window to be drawn</param>
        internal static void BlockMessages(IntPtr handle)
        {
            instance.trash.Process(handle);
        }

    }
}
