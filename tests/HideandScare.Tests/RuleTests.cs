/*
 * Tests that drive the game through a Harness by chaining scripted input (taps, trigger pulls,
 * waits, waits for a condition) with checks in Do steps. Run plays the chain, and each test then
 * asserts Finished so that every step must have been reached.
 */
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace HideandScare.Tests
{
    // The rules and branches that the screens rest on
    public class RuleTests
    {
        [Fact]
        public void Trial_locks_LT_RT_B_and_X_on_the_play_screen()
        {
            var h = new Harness();
            // In trial mode, pulling LT and RT and tapping B and X must start no VO cue, no beep
            // and no scare within ten waits.
            h.ToPlay().Pull(Axis.LT).Pull(Axis.RT).Tap(Btn.B).Tap(Btn.X).Wait(10).Do(() =>
            {
                Assert.False(h.Cue("VO").IsPlaying);
                Assert.DoesNotContain("beep", h.Playing());
                Assert.False(h.Get<bool>("Show_Scare"));
                Assert.True(Guide.IsTrialMode);
            }).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Quit_box_Keep_Playing_and_B_both_resume_play_and_up_wraps_to_the_last_button()
        {
            var h = new Harness();
            // Back opens the guide box. Answering it with A, and later with B, must both clear
            // Pause and return to Play.
            h.ToPlay().Tap(Btn.Back).Until(() => Guide.IsVisible).Tap(Btn.A).Until(() => !h.Get<bool>("Pause")).Wait(20).Do(() =>
            {
                Assert.Equal("Play", h.State);
                Assert.False(h.Get<bool>("Guide_Paused"));
                Assert.Equal(1f, h.Of(h.Get<object>("player"), "Volume")); //The A that answered the box is not taken by the pause screen too
            }).Tap(Btn.Back).Until(() => Guide.IsVisible).Tap(Btn.B).Until(() => !h.Get<bool>("Pause")).Wait(20)
             .Do(() => Assert.Equal("Play", h.State))
             .Tap(Btn.Back).Until(() => Guide.IsVisible).Tap(Btn.Up).Do(() => Assert.Equal(1, h.Of(Harness.Box, "Focus")))
             .Tap(Btn.A).To("Title").Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Gallery_wraps_at_both_ends_and_Back_unzooms_before_it_leaves()
        {
            var h = new Harness();
            object gallery = null;
            int Image() => (int)h.Of(gallery, "Image");
            h.ToMenu().Choose(10).To("MIROVIA").Do(() =>
            {
                gallery = h.Get<object>("MIROVIA");
                // Starting the gallery at image 44 lets Right show the wrap to 0 and Left the wrap
                // back to 44. Each check waits for Move_Duration to reach 0.
                gallery.GetType().GetField("Image").SetValue(gallery, 44);
            }).Tap(Btn.Right).Until(() => (int)h.Of(gallery, "Move_Duration") == 0).Do(() => Assert.Equal(0, Image()))
             .Tap(Btn.Left).Until(() => (int)h.Of(gallery, "Move_Duration") == 0).Do(() => Assert.Equal(44, Image()))
             .Tap(Btn.A).Until(() => (float)h.Of(gallery, "Zoom_Timer") == 20)
             .Tap(Btn.Back).Do(() => Assert.False((bool)h.Of(gallery, "Is_Zoomed"))).Until(() => (float)h.Of(gallery, "Zoom_Timer") == 0)
             .Do(() => Assert.Equal("MIROVIA", h.State)).Tap(Btn.Back).To("Title").Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Pink_meter_turns_down_at_20_bars_and_up_again_at_0()
        {
            var h = new Harness();
            // Forcing Contrast_Num to 20 must flip Contrast_Up off while the count stays at 20,
            // and the count then falls to 19. Forcing it to 0 must flip Contrast_Up on again, and
            // the count then rises to 1.
            h.ToPlay().Tap(Btn.RB).Do(() => h.Set("Contrast_Num", 20)).Until(() => !h.Get<bool>("Contrast_Up"))
             .Do(() => Assert.Equal(20, h.Get<int>("Contrast_Num"))).Until(() => h.Get<int>("Contrast_Num") == 19)
             .Do(() => h.Set("Contrast_Num", 0)).Until(() => h.Get<bool>("Contrast_Up"))
             .Do(() => Assert.Equal(0, h.Get<int>("Contrast_Num"))).Until(() => h.Get<int>("Contrast_Num") == 1).Run();
            Assert.True(h.Finished);
        }
    }
}
