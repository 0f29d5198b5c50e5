using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;

// GTK is not thread-safe: every test of the window stays in this class, hence in one xunit
// collection, so they never run in parallel.
public class FenetreTests : IDisposable
{
	private readonly fenetre fenetre;

	public FenetreTests ()
	{
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Gtk.Application.Init ();
		fenetre = new fenetre ();
	}

	public void Dispose ()
	{
		fenetre.Destroy ();
	}

	private T Widget<T> (string name)
	{
		return (T) typeof (fenetre).GetField (name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (fenetre);
	}

	[Fact]
	public void Demarrage ()
	{
		Assert.Equal ("PolynomeGTK#", fenetre.Title);
		Assert.NotNull (fenetre.Icon);
		Assert.False (Widget<Gtk.TextView> ("text_resultat").Visible);
	}
}
