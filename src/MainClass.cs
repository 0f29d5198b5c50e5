/*
 * Initializes GTK, shows a fenetre window, then runs the GTK event loop.
 */
namespace PolynomeGTKSharp {
    
    
    internal class MainClass {
        
        public static void Main(string[] args) {
            Gtk.Application.Init();
            new fenetre().Show();
            Gtk.Application.Run();
        }
    }
}
