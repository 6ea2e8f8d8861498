/*
 * xUnit facts that each drive the real Game1 through a Harness: the test queues a chain of steps
 * (reach a state, press or release pad buttons, wait frames, assert on private fields read by
 * reflection), then Run plays the game until the chain ends. The steps run in order, and as many
 * as return true are taken in the same frame, so a Do right after a Wait checks the frame on which
 * the wait ended. Finished is true when the harness ran every step and then exited the game; it
 * stays false if the game exited by itself first. Guide.SimulateTrialMode is static and shared, so
 * each Harness constructor sets it back to true before a test that may have cleared it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace HideandScare.Tests
{
    // What each screen of the game does, played through the virtual gamepad
    public class GameTests
    {
        /// <summary>
        /// Checks the training is on the given page and that the VO cue for that page is playing;
        /// for page 2 it expects the Help field to be 2 and the cue name "help2".
        /// </summary>
        static void OnPage(Harness h, int page) //The training shows this page and reads its narration
        {
            Assert.Equal(page, h.Get<int>("Help"));
            Assert.Equal("help" + page, h.Cue("VO").Name);
            Assert.True(h.Cue("VO").IsPlaying);
        }

        [Fact]
        public void Start_builds_the_audio_then_loads_every_picture_and_fades_to_the_splash()
        {
            var h = new Harness();
            // This first Do runs on the first frame, while the game is still in its Load state, so
            // it sees the audio and font set up before the pictures are loaded.
            h.Do(() =>
            {
                Assert.Equal("Load", h.State);
                Assert.Equal(1280, h.Game1.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(720, h.Game1.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal("help0", h.Cue("VO").Name);
                Assert.Equal("title_music", h.Cue("Title_Music").Name);
                Assert.Equal("Music", h.Get<AudioCategory>("Volume").Name);
                Assert.NotNull(h.Get<SpriteFont>("Font2"));
            }).To("Splash").Do(() =>
            {
                // Only checked once the Splash state has faded in, because To("Splash") waits for
                // Fade to reach 0 and then two more frames.
                Assert.All(h.Get<Texture2D[]>("image_covers").Concat(h.Get<Texture2D[]>("image_scare")).Concat(h.Get<Texture2D[]>("image_girl")), Assert.NotNull);
                Assert.NotNull(h.Get<object>("video"));
                Assert.NotNull(h.Get<Texture2D>("image_box"));
            }).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Splash_spins_the_coin_then_fades_to_the_training_with_its_narration()
        {
            var h = new Harness();
            float coin = 0;
            // Wait(5) passes five frames after it is first reached, so the coin angle read before
            // it must have changed if the splash spins it.
            h.To("Splash").Do(() => coin = h.Get<float>("Coin")).Wait(5).Do(() =>
            {
                Assert.NotEqual(coin, h.Get<float>("Coin"));
                Assert.Contains("silverdollar", h.Playing());
            }).To("Help").Do(() =>
            {
                // The splash counter is expected to stand at 120 once the training has faded in.
                Assert.Equal(120, h.Get<int>("Splash_Counter"));
                OnPage(h, 0);
            }).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Training_pages_go_forward_with_A_back_with_B_and_end_at_the_title()
        {
            var h = new Harness();
            // Traced: A goes to page 1, B back to page 0, B on page 0 stays at 0, three A presses
            // reach page 3, and A there ends at the title; then Start opens the menu and Choose(1)
            // taps Down once and A, whose item leads back to training page 0.
            h.To("Help").Tap(Btn.A).Do(() => OnPage(h, 1)).Tap(Btn.B).Do(() => OnPage(h, 0))
             .Tap(Btn.B).Do(() => Assert.Equal(0, h.Get<int>("Help")))
             .Tap(Btn.A).Tap(Btn.A).Tap(Btn.A).Do(() => OnPage(h, 3))
             .Tap(Btn.A).To("Title").Tap(Btn.Start).Choose(1).To("Help").Do(() => OnPage(h, 0)).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Start_opens_the_menu_for_that_pad_Back_returns_to_press_start_and_Back_there_exits()
        {
            var h = new Harness();
            h.ToTitle().Do(() => Assert.True(h.Get<bool>("Press_Start")))
             .Tap(Btn.Start).Do(() =>
             {
                 Assert.False(h.Get<bool>("Press_Start"));
                 Assert.Equal(0, h.Get<int>("Primary_Pad"));
                 Assert.Equal(0, h.Get<int>("Menu_Selection"));
             }).Tap(Btn.Back).Do(() => Assert.True(h.Get<bool>("Press_Start")))
             .Tap(Btn.Back).Wait(100).Run();
            // Back on the press-start screen exits the game, so Wait(100) is never finished and
            // Finished stays false.
            Assert.False(h.Finished); //The game exited before the script's end
        }

        [Fact]
        public void Menu_moves_with_the_pad_wraps_over_twelve_items_in_trial_and_A_on_Play_starts_play()
        {
            var h = new Harness();
            // The stick is held three frames and centred for three, and each push moves one item:
            // full positive Y goes from 1 to 2, full negative back to 1. Then Up twice goes 1, 0,
            // 11, showing twelve items in trial, and Down wraps 11 to 0.
            h.ToMenu().Tap(Btn.Down).Do(() => Assert.Equal(1, h.Get<int>("Menu_Selection")))
             .Move(Axis.LeftY, 32767).Wait(3).Move(Axis.LeftY, 0).Wait(3).Do(() => Assert.Equal(2, h.Get<int>("Menu_Selection")))
             .Move(Axis.LeftY, -32768).Wait(3).Move(Axis.LeftY, 0).Wait(3).Do(() => Assert.Equal(1, h.Get<int>("Menu_Selection")))
             .Tap(Btn.Up).Tap(Btn.Up).Do(() => Assert.Equal(11, h.Get<int>("Menu_Selection")))
             .Tap(Btn.Down).Do(() => Assert.Equal(0, h.Get<int>("Menu_Selection")))
             .Tap(Btn.A).To("Play").Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Each_control_item_plays_its_narration_on_the_controls_screen_and_A_returns()
        {
            var h = new Harness();
            // These cue names are expected in menu order from item 2 through item 9.
            var cues = new[] { "Lure_Left Trigger", "Lure_Right Trigger", "Lure_Left Bumper", "Lure_Right Bumper", "Scare_A", "Scare_B", "Scare_X", "Scare_Y" };
            // Moves to item 1 first, so the loop's first Down selects item 2; the loop relies on
            // the menu keeping its selection after each return to the title.
            h.ToMenu().Tap(Btn.Down);
            foreach (string cue in cues)
            {
                h.Tap(Btn.Down).Tap(Btn.A).To("Controls").Do(() =>
                {
                    Assert.Equal(cue, h.Cue("VO").Name);
                    Assert.True(h.Cue("VO").IsPlaying);
                }).Tap(Btn.A).To("Title");
            }
            // The loop only queued steps; nothing plays until Run.
            h.Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Gallery_steps_with_the_pad_faster_with_the_stick_zooms_with_A_and_B_returns()
        {
            var h = new Harness();
            object gallery = null;
            // Reads the gallery's Image each time it is called, because the gallery object is only
            // captured once the MIROVIA state is reached.
            int Image() => (int)h.Of(gallery, "Image");
            float coin = 0;
            // Item 10 opens the gallery at image 22. Right sets a speed of -5 and lands on 23,
            // Left returns to 22, and the stick held left sets a speed of 10 and lands on 21; A
            // zooms in until Zoom_Timer reaches 20 and A again zooms out until it reaches 0.
            h.ToMenu().Choose(10).To("MIROVIA").Do(() =>
            {
                gallery = h.Get<object>("MIROVIA");
                Assert.Equal(22, Image());
                coin = h.Get<float>("Coin");
            }).Tap(Btn.Right).Do(() => Assert.Equal(-5, h.Of(gallery, "Move_Speed"))).Until(() => (int)h.Of(gallery, "Move_Duration") == 0)
             .Do(() => { Assert.Equal(23, Image()); Assert.NotEqual(coin, h.Get<float>("Coin")); })
             .Tap(Btn.Left).Until(() => (int)h.Of(gallery, "Move_Duration") == 0).Do(() => Assert.Equal(22, Image()))
             .Move(Axis.LeftX, -32768).Wait(2).Move(Axis.LeftX, 0).Do(() => Assert.Equal(10, h.Of(gallery, "Move_Speed")))
             .Until(() => (int)h.Of(gallery, "Move_Duration") == 0).Do(() => Assert.Equal(21, Image()))
             .Tap(Btn.A).Until(() => (float)h.Of(gallery, "Zoom_Timer") == 20).Do(() => Assert.True((bool)h.Of(gallery, "Is_Zoomed")))
             .Tap(Btn.A).Until(() => (float)h.Of(gallery, "Zoom_Timer") == 0).Do(() => Assert.False((bool)h.Of(gallery, "Is_Zoomed")))
             .Tap(Btn.B).To("Title").Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Unlock_in_trial_with_nobody_signed_in_shows_the_message_and_stays_a_trial()
        {
            var h = new Harness();
            // Up from item 0 wraps to item 11. With nobody signed in, A there opens a one-button
            // message for player 1; its A press answers the box on release, and afterwards the
            // game is still a trial on the title with item 11 chosen.
            h.ToMenu().Tap(Btn.Up).Tap(Btn.A).Until(() => Guide.IsVisible).Do(() =>
            {
                object error = h.Get<object>("Error");
                Assert.Equal("MESSAGE FOR PLAYER 1", h.Of(error, "Title"));
                Assert.Equal(new List<string> { "Ok" }, h.Of(error, "Buttons"));
            }).Tap(Btn.A).Until(() => !Guide.IsVisible && !(bool)h.Of(h.Get<object>("Error"), "Show")).Wait(5).Do(() =>
            {
                Assert.True(Guide.IsTrialMode);
                Assert.Equal("Title", h.State);
                Assert.Equal(11, h.Get<int>("Menu_Selection"));
            }).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Left_bumper_toggles_a_girl_that_walks_toward_her_target()
        {
            var h = new Harness();
            float distance = 0;
            // The girl index is expected in the range 0 to 4, and her distance to the target is
            // taken as a baseline.
            h.ToPlay().Tap(Btn.LB).Do(() =>
            {
                Assert.True(h.Get<bool>("Show_Girl"));
                Assert.InRange(h.Get<int>("Girl"), 0, 4);
                distance = Microsoft.Xna.Framework.Vector2.Distance(h.Get<Microsoft.Xna.Framework.Vector2>("Girl_Position"), h.Get<Microsoft.Xna.Framework.Vector2>("Girl_Target_Position"));
            }).Wait(10).Do(() =>
            {
                float now = Microsoft.Xna.Framework.Vector2.Distance(h.Get<Microsoft.Xna.Framework.Vector2>("Girl_Position"), h.Get<Microsoft.Xna.Framework.Vector2>("Girl_Target_Position"));
                // Ten frames of walking should close about ten pixels; the check is skipped for a
                // start within 12 pixels, where she could arrive and stop early.
                if (distance > 12) Assert.InRange(distance - now, 9.9f, 11.1f); //One pixel a frame
            }).Tap(Btn.LB).Do(() => Assert.False(h.Get<bool>("Show_Girl"))).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Right_bumper_toggles_the_pink_meter_which_adds_a_bar_every_30_frames()
        {
            var h = new Harness();
            // After the meter reaches 11 bars, 29 more frames still show 11 and the thirtieth
            // shows 12, so a bar is added every 30 frames.
            h.ToPlay().Tap(Btn.RB).Do(() =>
            {
                Assert.True(h.Get<bool>("Show_Contrast"));
                Assert.True(h.Get<bool>("Contrast_Up"));
            }).Until(() => h.Get<int>("Contrast_Num") == 11).Wait(29).Do(() => Assert.Equal(11, h.Get<int>("Contrast_Num")))
             .Wait(1).Do(() => Assert.Equal(12, h.Get<int>("Contrast_Num")))
             .Tap(Btn.RB).Do(() => Assert.False(h.Get<bool>("Show_Contrast"))).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void A_scares_with_a_random_picture_that_zooms_in_then_shakes_thirty_frames_and_ends()
        {
            var h = new Harness();
            int start = 0;
            // Holding A starts a Normal scare with a picture from 1 to 6 at stage 0; stage 1
            // begins after release with the scare cue, and the picture is gone exactly 30 frames
            // after stage 1 began.
            h.ToPlay().Hold(Btn.A, true).Until(() => h.Get<bool>("Show_Scare")).Do(() =>
            {
                Assert.Equal("Normal", h.Get<object>("Scare_Type").ToString());
                Assert.InRange(h.Get<int>("Scare"), 1, 6);
                Assert.Equal(0, h.Get<int>("Scare_Stage"));
            }).Hold(Btn.A, false).Until(() => h.Get<int>("Scare_Stage") == 1).Do(() =>
            {
                start = h.Frame;
                Assert.Contains("scare", h.Playing());
            }).Until(() => !h.Get<bool>("Show_Scare")).Do(() => Assert.Equal(30, h.Frame - start)).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Y_scares_with_the_fart_picture_and_sound_which_stay_up()
        {
            var h = new Harness();
            // Y picks the Fart scare with picture 0; sixty frames into stage 1 it is still shown.
            h.ToPlay().Hold(Btn.Y, true).Until(() => h.Get<bool>("Show_Scare")).Do(() =>
            {
                Assert.Equal("Fart", h.Get<object>("Scare_Type").ToString());
                Assert.Equal(0, h.Get<int>("Scare"));
                Assert.Equal(0, h.Get<int>("Scare_Stage"));
            }).Hold(Btn.Y, false).Until(() => h.Get<int>("Scare_Stage") == 1).Do(() => Assert.Contains("fart", h.Playing()))
             .Wait(60).Do(() => Assert.True(h.Get<bool>("Show_Scare"))).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Full_game_plays_pauses_and_resumes_the_whisper_beeps_and_scares_owned_and_double()
        {
            var h = new Harness();
            // Clearing trial mode unlocks the full game, and Wait(2) gives it frames to notice.
            // Each left trigger pull starts, pauses, then resumes the whisper; the right trigger
            // beeps and stops it. B gives an Owned scare still up 60 frames after stage 2. X gives
            // a Double scare, and setting Scare_Timer to 7190 at stage 3 moves it to stage 4
            // exactly ten frames later instead of waiting the full count.
            h.ToPlay().Do(() => Guide.SimulateTrialMode = false).Wait(2)
             .Pull(Axis.LT).Do(() => { Assert.Equal("whisper", h.Cue("VO").Name); Assert.True(h.Cue("VO").IsPlaying); })
             .Pull(Axis.LT).Do(() => Assert.True(h.Cue("VO").IsPaused))
             .Pull(Axis.LT).Do(() => { Assert.False(h.Cue("VO").IsPaused); Assert.True(h.Cue("VO").IsPlaying); })
             .Pull(Axis.RT).Do(() => { Assert.Contains("beep", h.Playing()); Assert.False(h.Cue("VO").IsPlaying); })
             .Tap(Btn.B).Do(() => Assert.Equal("Owned", h.Get<object>("Scare_Type").ToString()))
             .Until(() => h.Get<int>("Scare_Stage") == 2).Wait(60).Do(() => Assert.True(h.Get<bool>("Show_Scare")))
             .Tap(Btn.X).Do(() => Assert.Equal("Double", h.Get<object>("Scare_Type").ToString()))
             .Until(() => h.Get<int>("Scare_Stage") == 3).Do(() => h.Set("Scare_Timer", 7190f)).Wait(9)
             .Do(() => Assert.Equal(3, h.Get<int>("Scare_Stage"))).Wait(1).Do(() => Assert.Equal(4, h.Get<int>("Scare_Stage")))
             .Until(() => h.Get<int>("Scare_Stage") == 5).Until(() => !h.Get<bool>("Show_Scare")).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Start_pauses_with_the_video_A_toggles_its_volume_and_Start_or_B_return_to_play()
        {
            var h = new Harness();
            object player = null;
            // Start pauses and plays the video; two frames later the video texture is 640 wide. A
            // sets the volume to 0 and again to 1, Start unpauses and stops the video, and B also
            // unpauses.
            h.ToPlay().Tap(Btn.Start).Do(() =>
            {
                player = h.Get<object>("player");
                Assert.True(h.Get<bool>("Pause"));
                Assert.Equal(MediaState.Playing, h.Of(player, "State"));
            }).Wait(2).Do(() => Assert.Equal(640, h.Get<Texture2D>("videoTexture").Width))
             .Tap(Btn.A).Do(() => Assert.Equal(0f, h.Of(player, "Volume")))
             .Tap(Btn.A).Do(() => Assert.Equal(1f, h.Of(player, "Volume")))
             .Tap(Btn.Start).Do(() => { Assert.False(h.Get<bool>("Pause")); Assert.Equal(MediaState.Stopped, h.Of(player, "State")); })
             .Tap(Btn.Start).Do(() => Assert.True(h.Get<bool>("Pause")))
             .Tap(Btn.B).Do(() => Assert.False(h.Get<bool>("Pause"))).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Back_asks_to_quit_pausing_the_game_and_Return_To_Title_Screen_fades_to_the_title()
        {
            var h = new Harness();
            // Back opens a two-button quit warning while the game is paused; Down moves the focus
            // to Return To Title Screen and A picks it.
            h.ToPlay().Tap(Btn.Back).Until(() => Guide.IsVisible).Wait(2).Do(() =>
            {
                object error = h.Get<object>("Error");
                Assert.Equal("WARNING", h.Of(error, "Title"));
                Assert.Equal("QUIT GAME?", h.Of(error, "Text"));
                Assert.Equal(new List<string> { "Keep Playing", "Return To Title Screen" }, h.Of(error, "Buttons"));
                Assert.True(h.Get<bool>("Pause"));
                Assert.True(h.Get<bool>("Guide_Paused"));
            }).Tap(Btn.Down).Tap(Btn.A).To("Title").Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Losing_the_primary_pad_in_play_shows_the_disconnected_message()
        {
            var h = new Harness();
            // Detaching the virtual pad shows the disconnected message for player 1 and pauses for
            // the guide; Unplug also marks the pad gone so Run does not detach it again.
            h.ToPlay().Unplug().Until(() => Guide.IsVisible).Do(() =>
            {
                object error = h.Get<object>("Error");
                Assert.Equal("GAMEPAD 1 DISCONNECTED", h.Of(error, "Title"));
                Assert.True(h.Get<bool>("Guide_Paused"));
            }).Run();
            Assert.True(h.Finished);
        }

        [Fact]
        public void Leaving_trial_resets_the_menu_once_and_opens_the_eleven_item_menu()
        {
            var h = new Harness();
            // At item 2, leaving trial resets the selection to 0 and sets I_Bought_The_Game; the
            // Down after five frames reaching 1 shows the reset happened once. Up twice goes 1, 0,
            // 10, so the full menu has eleven items, and Down wraps 10 to 0.
            h.ToMenu().Tap(Btn.Down).Tap(Btn.Down).Do(() => Guide.SimulateTrialMode = false).Wait(2).Do(() =>
            {
                Assert.Equal(0, h.Get<int>("Menu_Selection"));
                Assert.True(h.Get<bool>("I_Bought_The_Game"));
            }).Tap(Btn.Down).Wait(5).Do(() => Assert.Equal(1, h.Get<int>("Menu_Selection")))
             .Tap(Btn.Up).Tap(Btn.Up).Do(() => Assert.Equal(10, h.Get<int>("Menu_Selection")))
             .Tap(Btn.Down).Do(() => Assert.Equal(0, h.Get<int>("Menu_Selection"))).Run();
            Assert.True(h.Finished);
        }
    }
}
