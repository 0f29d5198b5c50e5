/*
 * Runs xunit tests against the GTK window class fenetre. Each test gets a fresh window after GTK
 * init under the invariant culture. Tests read its private widgets by reflection, fill the three
 * coefficient entries, click the compute button and check the formula label and the result text.
 * The closing test drives the real main loop, with a timeout guard so it cannot hang.
 */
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
		// Keeps expected strings such as "1.5" independent of the machine's locale.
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
		// An unknown name makes GetField return null and GetValue throw; a wrong T fails the cast.
		return (T) typeof (fenetre).GetField (name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (fenetre);
	}

	[Fact]
	public void Demarrage ()
	{
		Assert.Equal ("PolynomeGTK#", fenetre.Title);
		Assert.NotNull (fenetre.Icon);
		Assert.False (Widget<Gtk.TextView> ("text_resultat").Visible);
	}

	/// <summary>
	/// Returns the result buffer's text after a click, so callers can assert on it.
	/// </summary>
	private string Calculer (string a, string b, string c)
	{
		Widget<Gtk.Entry> ("entry_a").Text = a;
		Widget<Gtk.Entry> ("entry_b").Text = b;
		Widget<Gtk.Entry> ("entry_c").Text = c;
		Widget<Gtk.Button> ("btn_calculer").Click ();
		return Widget<Gtk.TextView> ("text_resultat").Buffer.Text;
	}

	[Fact]
	public void SaisieDesCoefficients ()
	{
		Gtk.Label formule = Widget<Gtk.Label> ("lbl_func");
		Gtk.Button calculer = Widget<Gtk.Button> ("btn_calculer");
		Gtk.Entry entry_a = Widget<Gtk.Entry> ("entry_a");

		Calculer ("1", "-3", "2");
		Assert.Equal ("f(x)=1x²-3x+2", formule.Text);

		// The label is expected to follow each edit without a click, while the old result is
		// hidden.
		entry_a.Text = "1,5";
		Assert.Equal ("f(x)=1.5x²-3x+2", formule.Text);
		Assert.False (Widget<Gtk.TextView> ("text_resultat").Visible);

		entry_a.Text = "abc";
		Assert.False (calculer.Sensitive);
		Assert.Equal ("f(x)=1.5x²-3x+2", formule.Text);
		// 65535 is the full 16-bit red channel: an unparsable entry turns its label red.
		Assert.Equal (65535, Widget<Gtk.Label> ("lbl_a").Style.Foreground (Gtk.StateType.Normal).Red);

		entry_a.Text = "";
		Assert.True (calculer.Sensitive);
		Assert.Equal ("f(x)=0x²-3x+2", formule.Text);
		Assert.Equal (0, Widget<Gtk.Label> ("lbl_a").Style.Foreground (Gtk.StateType.Normal).Red);
	}

	[Fact]
	public void Calcul ()
	{
		string resultat = Calculer ("1", "-3", "2");
		// a=1, b=-3, c=2 gives Δ = 9 - 8 = 1, so the roots are (3 ± 1) / 2 = 2 and 1.
		Assert.Contains ("Δ (delta) = 1\n\nRacine r1 = 2\n\nRacine r2 = 1", resultat);
		Assert.True (Widget<Gtk.TextView> ("text_resultat").Visible);
		Assert.False (Widget<Gtk.Button> ("btn_calculer").Sensitive);

		resultat = Calculer ("1", "1", "-1");
		// Δ = 1 + 4 = 5 is not a perfect square, so the roots stay in exact form.
		Assert.Contains ("= (-1 + √5) / 2", resultat);
		Assert.Contains ("= (-1 - √5) / 2", resultat);

		// Δ = 4 - 4 = 0 gives the single root -2 / 2 = -1.
		resultat = Calculer ("1", "2", "1");
		Assert.Contains ("Δ (delta) = 0", resultat);
		Assert.Contains ("Racine r = -1", resultat);
		Assert.DoesNotContain ("r1", resultat);

		Assert.Contains ("Aucune racine car le delta est négatif !", Calculer ("1", "0", "1"));
		Assert.Contains ("ce n'est pas un polynôme du second degré", Calculer ("0", "1", "1"));
	}

	[Fact]
	public void Fermeture ()
	{
		bool gardeDeclenchee = false;
		// If closing does not end the loop within 5000 ms, this quits it and marks the failure.
		uint garde = GLib.Timeout.Add (5000, () => { gardeDeclenchee = true; Gtk.Application.Quit (); return false; });
		GLib.Idle.Add (() => {
			Gdk.Event suppression = Gdk.EventHelper.New (Gdk.EventType.Delete);
			fenetre.ProcessEvent (suppression);
			Gdk.EventHelper.Free (suppression);
			return false;
		});
		Gtk.Application.Run ();
		// Removes the guard so it cannot fire later, during another test.
		GLib.Source.Remove (garde);
		Assert.False (gardeDeclenchee);
	}
}
