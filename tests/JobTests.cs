/*
 * Each test runs the program end to end through Vpp. It copies tracks into the tracks folder and
 * writes the recent list or the options before Start; the recent list has one "path|position" line
 * per track, with the position in samples. It then taps buttons and menu items and reads labels,
 * button states and the recent list back on the program's thread. A playing track keeps moving, so
 * each timed check takes a range whose top adds Room, the time since the last Mark. Most timed
 * checks use long.ogg, 200 seconds long at 8000 samples a second, so a sample count divided by
 * 8000 gives seconds.
 */
using System.IO;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One test a job of ../shared/JOBS.md, each through the program as a user runs it.
public class JobTests
{
    static readonly string[] Seek = { "__main_btn0", "__main_btnend", "__main_btn3f", "__main_btn3b", "__main_btn20f", "__main_btn20b", "__main_btn3mf", "__main_btn3mb", "__main_btn15mf", "__main_btn15mb" };
    /// <summary>
    /// The buttons the lock disables; the menu button is not among them, because it stays enabled
    /// while locked.
    /// </summary>
    static readonly string[] Locked = { "__main_btnopen", "__main_btnplay", "__main_btnvoldec", "__main_btnvolinc", "__main_btnlock", "__main_btnexit", "__main_btn3f" };
    // The position of a "path|position" line in seconds of long.ogg, 8000 samples a second.
    static double Kept(string line) => long.Parse(line.Split('|')[1]) / 8000.0;

    [Fact]
    public void StartResumesTheLastTrackPausedAtItsPosition()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.mp3"), b = app.Track("b.ogg", "long.ogg"), gone = Path.Combine(app.Tracks, "gone.mp3");
            // The first line and the third to fifth lines name a file that does not exist. Start
            // passes over them to a at 90000 samples, and the later check shows they are dropped
            // from the list, which is padded with empty entries.
            File.WriteAllLines(Vpp.Last, new[] { gone + "|5", a + "|90000", gone + "|0", gone + "|0", b + "|8000" });
            app.Start();
            Assert.Equal("a.mp3", app.Text("__main_lbltrack"));
            Assert.Equal("0:00:02 / 0:00:03", app.Text("__main_lblcounter"));
            Assert.Equal("Play", app.Text("__main_btnplay"));
            // The Play button of a paused track is green.
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), app.Ui(() => app.Get<Button>("__main_btnplay").BackColor.ToArgb()));
            // The seek buttons take their labels from the options, here steps of 3 s, 20 s and 15
            // min.
            Assert.Equal(new[] { "+3s", "-20s", "+15m" }, new[] { "__main_btn3f", "__main_btn20b", "__main_btn15mf" }.Select(app.Text));
            Assert.Equal(new[] { a + "|90000", b + "|8000", "" }, app.Recent.Take(3));
        }
    }

    [Fact]
    public void OpenPutsTheChosenTrackFirstAndPlaysItFromTheStart()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.ogg", "long.ogg"), b = app.Track("b.mp3");
            app.Start();
            // Room counts from just before a starts, so a's position when b is opened is at most
            // 180 s plus Room.
            app.Mark();
            // Start has brought up the open dialog, and Choose answers it with a.
            app.Choose(a);
            Assert.Equal("a.ogg", app.Text("__main_lbltrack"));
            // This jumps 3 minutes ahead from a's start.
            app.Click("__main_btn3mf");
            app.Click("__main_btnopen");
            app.Choose(b);
            // a's entry is compared by path only, because its position depends on timing; the next
            // line checks the position.
            Assert.Equal(new[] { b + "|0", a }, app.Recent.Take(2).Select(r => r.Split('|')[0] == a ? a : r));
            Assert.InRange(Kept(app.Recent[1]), 180, 180 + app.Room);
            app.Mark();
            app.Click("__main_btnopen");
            app.Choose(a);
            // Reopening a listed track moves it first and starts it from 0. b's timed entry is
            // compared by path only, and an empty entry follows.
            Assert.Equal(new[] { a + "|0", b, "" }, app.Recent.Take(3).Select(r => r.StartsWith(b) ? b : r));
            Assert.Equal("Pause", app.Text("__main_btnplay"));
            Assert.InRange(app.Seconds, 0, app.Room);
        }
    }

    [Fact]
    public void PlayAndPauseKeepThePosition()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.ogg", "long.ogg");
            // 80000 samples are 10 s.
            File.WriteAllLines(Vpp.Last, new[] { a + "|80000" });
            app.Start();
            // The seek buttons are disabled while the track is paused.
            Assert.False(app.Enabled("__main_btn3f"));
            app.Mark();
            app.Click("__main_btnplay");
            Assert.Equal("Pause", app.Text("__main_btnplay"));
            Assert.True(app.Enabled("__main_btn3f"));
            Thread.Sleep(1200);
            app.Click("__main_btnplay");
            Assert.Equal("Play", app.Text("__main_btnplay"));
            Assert.False(app.Enabled("__main_btn3f"));
            double paused = app.Seconds;
            // The position is 10 s at start plus at least the 1.2 s slept, and the top of the
            // range adds the time since Mark.
            Assert.InRange(paused, 11, 10 + app.Room);
            // The sound runs on for a moment between reading the position and stopping.
            string saved = app.Recent[0];
            double kept = Kept(saved);
            Assert.Equal(a, saved.Split('|')[0]);
            Assert.InRange(kept, paused - 0.1, paused);
            Thread.Sleep(1200);
            // While paused, the position does not move at all.
            Assert.Equal(paused, app.Seconds);
            app.Mark();
            app.Click("__main_btnplay");
            // Play resumes from the position kept in the recent list, not from the one read at
            // pause.
            Assert.InRange(app.Seconds, kept, kept + app.Room);
        }
    }

    [Fact]
    public void SeekButtonsStepByTheirOptionsAndStopAtTheEdges()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.ogg", "long.ogg");
            File.WriteAllLines(Vpp.Last, new[] { a + "|0" });
            // The values in order: language, ask before delete, move to LISTENED, play next, then
            // small and great second steps of 3 and 20 and small and great minute steps of 2 and
            // 1.
            File.WriteAllLines(Path.Combine(Vpp.Dir, "vpp_pref.txt"), new[] { "en", "0", "1", "1", "3", "20", "2", "1" });
            app.Start();
            app.Click("__main_btnplay");
            Thread.Sleep(1100);
            // The minute buttons step by 2 and 1 minutes here: 0 becomes 120 and then 180. Going
            // back, 174 less one minute gives 114, and two more minutes back stop at 0.
            var steps = new[] { ("__main_btn0", 0), ("__main_btn3mf", 120), ("__main_btn15mf", 180), ("__main_btn3f", 182), ("__main_btn3b", 177),
                ("__main_btn20f", 196), ("__main_btn20b", 174), ("__main_btn15mb", 114), ("__main_btn3mb", 0), ("__main_btn3f", 2) };
            // Each step counts from the last jump to 0.
            foreach (var (button, seconds) in steps)
            {
                // Room restarts at each jump to 0, because the track plays on between taps.
                if (seconds == 0) app.Mark();
                app.Click(button);
                Assert.InRange(app.Seconds, seconds, seconds + app.Room);
            }
            app.Click("__main_btnend");
            // The position never passes the track's 200 s length.
            Assert.InRange(app.Seconds, 199.98, 200);
        }
    }

    [Fact]
    public void CounterFollowsEverySecondAndTheBarEveryTenthTick()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.ogg", "long.ogg");
            // 800000 samples are 100 s of the 200 s track, so the counter reads 0:01:40 and the
            // bar, which is in percent, reads 50.
            File.WriteAllLines(Vpp.Last, new[] { a + "|800000" });
            app.Start();
            var bar = app.Get<ProgressBar.ProgressBar>("__main_pbar");
            Assert.Equal("0:01:40 / 0:03:20", app.Text("__main_lblcounter"));
            Assert.Equal(50, app.Ui(() => bar.Value));
            app.Click("__main_btnplay");
            Vpp.Wait(() => app.Text("__main_lblcounter") == "0:01:42 / 0:03:20");
            Assert.True(app.Seconds >= 102);
            // Two seconds on, the bar has not moved yet.
            Assert.Equal(50, app.Ui(() => bar.Value));
            // This allows up to 12 s, since the bar only moves on every tenth tick.
            Vpp.Wait(() => app.Ui(() => bar.Value) != 50, 12);
            Assert.Equal(54, app.Ui(() => bar.Value));
        }
    }

    [Fact]
    public void AnEndedTrackMovesToListenedAndTheNextOnePlays()
    {
        using (var app = new Vpp())
        {
            // first is the short track, so it ends soon after play starts.
            string first = app.Track("01 first.mp3"), second = app.Track("02 Second.ogg", "long.ogg");
            app.Track("03 third.mp3");
            File.WriteAllLines(Vpp.Last, new[] { first + "|0" });
            app.Start();
            app.Click("__main_btnplay");
            Vpp.Wait(() => app.Text("__main_lbltrack") == "02 Second.ogg");
            // With the shipped options, the ended track is moved to LISTENED, not deleted, and it
            // stays in the list at 0 behind the new track.
            Assert.False(File.Exists(first));
            Assert.True(File.Exists(Path.Combine(app.Tracks, "LISTENED", "01 first.mp3")));
            Assert.Equal(new[] { second + "|0", first + "|0" }, app.Recent.Take(2));
            Assert.Equal("Pause", app.Text("__main_btnplay"));
        }
    }

    [Fact]
    public void VolumeStepsBySixteenWithinItsRange()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0" });
            app.Start();
            var bar = app.Get<ProgressBar.ProgressBar>("__main_volbar");
            // Two steps down from 255 give 255 - 32 = 223. Three steps up would give 271, which is
            // held at 255. Sixteen steps down would pass 0 and stop there.
            app.Click("__main_btnvoldec", 2);
            Assert.Equal(223, app.Ui(() => bar.Value));
            app.Click("__main_btnvolinc", 3);
            Assert.Equal(255, app.Ui(() => bar.Value));
            app.Click("__main_btnvoldec", 16);
            Assert.Equal(0, app.Ui(() => bar.Value));
            // The player's own volume follows the bar.
            Assert.Equal(0, app.Get<FMOD.FMOD>("__main_fmod").Volume);
        }
    }

    [Fact]
    public void LockLeavesMenuAndTwoTimelyUnlockTapsFreeTheButtons()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0" });
            app.Start();
            app.Click("__main_btnlock");
            Assert.All(Locked, b => Assert.False(app.Enabled(b)));
            Assert.True(app.Enabled("__main_btnmenu"));
            // Tapping the second unlock button first only hides it; after a while both buttons
            // show again and the other buttons stay locked.
            app.Click("__main_btnlock2");
            Assert.False(app.Visible("__main_btnlock2"));
            Vpp.Wait(() => app.Visible("__main_btnlock1") && app.Visible("__main_btnlock2"));
            Assert.All(Locked, b => Assert.False(app.Enabled(b)));
            // Taps on the first and then the second unlock button free the buttons and hide both
            // unlock buttons.
            app.Click("__main_btnlock1");
            Assert.False(app.Enabled("__main_btnopen"));
            app.Click("__main_btnlock2");
            Assert.All(Locked, b => Assert.True(app.Enabled(b)));
            Assert.False(app.Visible("__main_btnlock1") || app.Visible("__main_btnlock2"));
        }
    }

    [Fact]
    public void RecentTracksBringsTheChosenOneFirstAtItsPosition()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.mp3"), b = app.Track("b.ogg", "long.ogg"), c = app.Track("c.ogg", "long.ogg");
            // b and c are kept at 1 s and 2 s.
            File.WriteAllLines(Vpp.Last, new[] { a + "|0", b + "|8000", c + "|16000" });
            app.Start();
            app.Click("__main_btnmenu");
            app.Menu(0);
            var list = app.Get<ListBox>("__menu_lbxmenu");
            // The list starts with Cancel and leaves out a, the track that is playing.
            Assert.Equal(new[] { "Cancel", "b.ogg", "c.ogg", "" }, app.Ui(() => list.Items.Cast<string>().Take(4).ToArray()));
            app.Mark();
            app.Menu(2);
            // Choosing c moves it first at its kept 16000 samples. a, now second, is compared by
            // path only, because its position depends on timing.
            Assert.Equal(new[] { c + "|16000", a, b + "|8000", "" }, app.Recent.Take(4).Select(r => r.StartsWith(a) ? a : r));
            Assert.Equal("c.ogg", app.Text("__main_lbltrack"));
            Assert.InRange(app.Seconds, 2, 2 + app.Room);
            // The main form is shown again.
            Assert.Equal("VPP", app.Ui(() => app.B.shownForm.Text));
        }
    }

    [Fact]
    public void OptionsFlipEditAndSave()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0" });
            app.Start();
            app.Click("__main_btnmenu");
            var list = app.Get<ListBox>("__menu_lbxmenu");
            string[] Items() => app.Ui(() => list.Items.Cast<string>().ToArray());
            Assert.Equal(new[] { "Recent Tracks", "NO Ask if Delete", "Move to LISTENED", "Auto Play next", "Small sec. num: 3", "Great sec. num: 20",
                "Small min. num: 3", "Great min. num: 15", "Save Preferences", "Back", "About VPPlayer" }, Items());
            // Item 1 turns on asking before delete, dropping the NO from its text.
            app.Menu(1);
            Assert.Equal("Ask if Delete", Items()[1]);
            app.Menu(4);
            Assert.True(app.Visible("__menu_btnless") && app.Visible("__menu_btnmore") && app.Visible("__menu_btnok"));
            Assert.Equal("x1", app.Text("__menu_btnmult"));
            // At x1 the first tap gives 3 + 1 = 4. After the multiplier changes, more, less and
            // more reach 9, so the new step is 5.
            app.Click("__menu_btnmore");
            app.Click("__menu_btnmult");
            app.Click("__menu_btnmore");
            app.Click("__menu_btnless");
            app.Click("__menu_btnmore");
            Assert.Equal("Small sec. num: 9", Items()[4]);
            // OK hides the edit buttons, and the new step now labels the seek button.
            app.Click("__menu_btnok");
            Assert.False(app.Visible("__menu_btnok"));
            Assert.Equal("+9s", app.Text("__main_btn3f"));
            app.Menu(8);
            Assert.Equal("Preferences Saved", app.Answer());
            // The saved file holds the flipped option and the 9 as its fifth value.
            Assert.Equal(new[] { "en", "1", "1", "1", "9", "20", "3", "15" }, File.ReadAllLines(Path.Combine(Vpp.Dir, "vpp_pref.txt")));
            // Back returns to the main form.
            app.Menu(9);
            Assert.Equal("VPP", app.Ui(() => app.B.shownForm.Text));
        }
    }

    [Fact]
    public void AboutShowsItsTextAndItsExitRemovesIt()
    {
        using (var app = new Vpp())
        {
            File.WriteAllLines(Vpp.Last, new[] { app.Track("a.mp3") + "|0" });
            app.Start();
            // The loop runs twice to show that About works again after its exit.
            for (int i = 0; i < 2; i++)
            {
                app.Click("__main_btnmenu");
                app.Menu(10);
                Assert.Contains("Voice Podcast Player", app.Text("__menu_lblabout"));
                Assert.Equal("Menu", app.Ui(() => app.Get<Button>("__menu_btnabout").FindForm().Text));
                app.Click("__menu_btnabout");
                // Its exit removes the label and the button from the control table.
                Assert.Null(app.Get<object>("__menu_lblabout"));
                Assert.Null(app.Get<object>("__menu_btnabout"));
                app.Menu(9);
            }
        }
    }

    [Fact]
    public void ExitOrClosingSavesTheRecentListAndTheNextStartResumes()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.ogg", "long.ogg");
            File.WriteAllLines(Vpp.Last, new[] { a + "|0" });
            app.Start();
            app.Mark();
            app.Click("__main_btnplay");
            // After 1.5 s of play, exit saves the full list of ten lines, with the first at the
            // time played.
            Thread.Sleep(1500);
            app.Click("__main_btnexit");
            Assert.True(app.Ended());
            string[] saved = File.ReadAllLines(Vpp.Last);
            Assert.Equal(10, saved.Length);
            double kept = Kept(saved[0]);
            Assert.InRange(kept, 1, app.Room);
            // The same Vpp starts the program again, and it resumes a at the saved position, which
            // the counter shows floored to whole seconds.
            app.Start();
            Assert.Equal($"0:00:{(int)kept:00} / 0:03:20", app.Text("__main_lblcounter"));
            app.Mark();
            app.Click("__main_btnplay");
            app.Click("__main_btn3mf");
            // Closing the main form saves the list as exit does, so the 3-minute jump shows in the
            // saved position.
            app.Ui(() => { app.B.mainForm.Close(); return 0; });
            Assert.True(app.Ended());
            Assert.InRange(Kept(File.ReadAllLines(Vpp.Last)[0]), kept + 180, kept + 180 + app.Room);
        }
    }
}
