/*
 * Checks the program's smaller rules one at a time through Vpp: time formatting, the
 * delete-or-move choice when a track ends, the limits on step values, the fallback when its data
 * files are missing, and the messages for a track it cannot play and for an empty recent list.
 */
using System.IO;
using System.Linq;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
    static readonly string Pref = Path.Combine(Vpp.Dir, "vpp_pref.txt");

    [Fact]
    public void FormattimeFloorsTheSecondsAndLeavesHoursUnpadded()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.ogg", "long.ogg") + "|0" });
            app.Start();
            // With long.ogg loaded at 8000 samples a second, 7999 samples floor to 0 s and 479999
            // to 59 s. 480000 give one minute and 28800000 one hour. 288488000 give 36061 s, shown
            // as 10:01:01.
            Assert.Equal(new[] { "0:00:00", "0:00:59", "0:01:00", "1:00:00", "10:01:01" },
                new[] { "7999", "479999", "480000", "28800000", "288488000" }.Select(n => app.Sub("__main_formattime", n)));
        }
    }

    [Fact]
    public void AnEndedTrackIsDeletedOnYesMovedOnNoAndTheDisplayClearsWhenNoneFollows()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.mp3"), listened = Path.Combine(app.Tracks, "LISTENED");
            app.Track("b.mp3");
            app.Track("c.ogg", "long.ogg");
            File.WriteAllLines(Vpp.Last, new[] { a + "|0" });
            // The second value, 1, makes the program ask before deleting an ended track.
            File.WriteAllLines(Pref, new[] { "en", "1", "1", "1", "3", "20", "3", "15" });
            app.Start();
            app.Click("__main_btnplay");
            // Yes deletes the ended a, and the next track, b, plays.
            Assert.Equal("Delete track?", app.Answer("Yes"));
            Assert.Equal("b.mp3", app.Text("__main_lbltrack"));
            Assert.False(File.Exists(a));
            // No moves b to LISTENED instead of deleting it.
            Assert.Equal("Delete track?", app.Answer("No"));
            Assert.Equal("c.ogg", app.Text("__main_lbltrack"));
            // With c ended and no track after it, the label and the counter clear and the bar
            // drops to 0.
            app.Click("__main_btnend");
            app.Answer("No");
            Assert.Equal(new[] { "", "0:00:00 / 0:00:00" }, new[] { "__main_lbltrack", "__main_lblcounter" }.Select(app.Text));
            Assert.Equal(0, app.Ui(() => app.Get<ProgressBar.ProgressBar>("__main_pbar").Value));
            Assert.Equal(new[] { "b.mp3", "c.ogg" }, Directory.GetFiles(listened).Select(Path.GetFileName).OrderBy(f => f));
        }
    }

    [Fact]
    public void StepValuesStayWithinZeroAndNinetyNine()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0" });
            app.Start();
            app.Click("__main_btnmenu");
            app.Menu(5);
            app.Click("__menu_btnmult");
            // The multiplier step here is 5, so 20 reaches 0 after four taps and the fifth tap
            // holds there. Twenty taps up would give 100 and stop at 99.
            app.Click("__menu_btnless", 5);
            Assert.Equal("0", app.Opc[5]);
            app.Click("__menu_btnmore", 20);
            Assert.Equal("99", app.Opc[5]);
        }
    }

    [Fact]
    public void MissingFilesFallBackToTheBuiltInTextsOptionsAndAnEmptyList()
    {
        using (var app = new Vpp())
        {
            // At start, each missing file gives its own message, in this order.
            foreach (var f in new[] { "vpp_msg.txt", "vpp_pref.txt", "vpp_last.txt" }) File.Delete(Path.Combine(Vpp.Dir, f));
            app.Start();
            Assert.Equal("Error loading msgs", app.Answer());
            Assert.Equal("Error loading Preferences", app.Answer());
            Assert.Equal("Recent track load error", app.Answer());
            // With an empty recent list the open dialog comes up, and this cancels it.
            app.Choose(null);
            Assert.Equal(new[] { "en", "0", "1", "1", "3", "20", "3", "15" }, app.Opc.Take(8));
            // Only three texts are taken, so the label is not compared; the fourth value is the
            // first recent entry, either null or empty.
            Assert.Equal(new[] { "Exit", "+3s", "-15m", "" }, new[] { "__main_btnexit", "__main_btn3f", "__main_btn15mb", "__main_lbltrack" }.Select(app.Text).Take(3).Concat(new[] { app.Recent[0] ?? "" }));
        }
    }

    [Fact]
    public void ATrackThatCannotBePlayedShowsItsMessage()
    {
        using (var app = new Vpp())
        {
            string bad = Path.Combine(app.Tracks, "bad.mp3");
            // A file that is not audio fails to open.
            File.WriteAllText(bad, "not a sound");
            File.WriteAllLines(Vpp.Last, new[] { bad + "|0" });
            app.Start();
            Assert.Equal("Open or Play track error", app.Answer());
        }
    }

    [Fact]
    public void RecentTracksWithNoOtherExistingTrackSaysEmptyList()
    {
        using (var app = new Vpp())
        {
            // The only other entry names a missing file, so the recent menu has nothing to list.
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0", Path.Combine(app.Tracks, "gone.mp3") + "|0" });
            app.Start();
            app.Click("__main_btnmenu");
            app.Menu(0);
            Assert.Equal("Empty list", app.Answer());
        }
    }
}
