/*
 * Keeps a one-time initialization flag: Initialize sets it on the first call and ignores the icon
 * renderer.
 */
namespace Stetic {
    internal class Gui {
        
        private static bool initialized;
        
        // Initialize the Gui engine
        internal static void Initialize(Gtk.Widget iconRenderer) {
            if ((Stetic.Gui.initialized == false)) {
                Stetic.Gui.initialized = true;
            }
        }
    }
}
