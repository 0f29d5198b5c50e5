using Gtk;

public partial class fenetre: Gtk.Window
{	
}
