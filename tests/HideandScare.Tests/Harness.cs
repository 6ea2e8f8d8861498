using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Hide_and_Scare;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HideandScare.Tests
{
    // SDL's game controller order for a virtual pad
    public enum Btn { A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LB, RB, Up, Down, Left, Right }
    public enum Axis { LeftX, LeftY, RightX, RightY, LT, RT }

    // Runs the real Game1 with a virtual gamepad plugged in, and a script of steps, one checked each frame
    public class Harness : GameComponent
    {
        /// <summary>
        /// Each call reaches into the SDL2 library that MonoGame loads, so the virtual pad shows up
        /// to the game as a real controller.
        /// </summary>
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickDetachVirtual(int index);

        static readonly List<Game1> Games = new List<Game1>(); //Ended games stay alive: disposing one quits SDL, and a second window then crashes in GLX
        public readonly Game1 Game1;
        readonly int Index;
        readonly IntPtr Pad;
        readonly List<Func<bool>> Steps = new List<Func<bool>>();
        int Step;
        public int Frame; //Frames the game has run
        public bool Finished;
        bool Plugged = true;

        public Harness() : this(new Game1()) { }
        Harness(Game1 game) : base(game)
        {
            Game1 = game;
            Guide.SimulateTrialMode = true;
            BoxField.SetValue(null, null); //No message box left open by the last game
            game.IsFixedTimeStep = false; //Frames as fast as they draw: the game counts frames, not time
            Get<GraphicsDeviceManager>("graphics").SynchronizeWithVerticalRetrace = false;
            game.Components.Add(this);
            // Six axes and fifteen buttons match Axis and Btn, so an enum value is also the SDL
            // axis or button number.
            Index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
            Pad = SDL_JoystickOpen(Index);
            // A trigger left at 0 would read as half pulled, so both start fully up.
            SDL_JoystickSetVirtualAxis(Pad, (int)Axis.LT, short.MinValue); //A trigger's axis runs from -32768 (up) to 32767 (fully pulled)
            SDL_JoystickSetVirtualAxis(Pad, (int)Axis.RT, short.MinValue);
        }

        static readonly FieldInfo BoxField = typeof(Guide).GetField("Box", BindingFlags.NonPublic | BindingFlags.Static);
        public static object Box => BoxField.GetValue(null); //The Guide's open message box

        public T Get<T>(string field) => (T)Field(field).GetValue(Game1);
        public void Set(string field, object value) => Field(field).SetValue(Game1, value);
        public string State => Get<object>("State").ToString();
        public Cue Cue(string field) => Get<Cue>(field);
        /// <summary>
        /// Names must match private instance fields of Game1 exactly; a wrong name gives null here
        /// and then a NullReferenceException in Get or Set.
        /// </summary>
        FieldInfo Field(string name) => typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        public object Of(object target, string field) => target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);

        // The cues the audio engine is playing now, by name
        public IEnumerable<string> Playing()
        {
            var engine = Get<AudioEngine>("MyAudioEngine");
            var cues = (List<Cue>)typeof(AudioEngine).GetField("ActiveCues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            // ToList copies the names now, so later changes to ActiveCues do not alter the result.
            return cues.Where(c => c.IsPlaying).Select(c => c.Name).ToList();
        }

        public Harness Until(Func<bool> done) { Steps.Add(done); return this; }
        public Harness Do(Action act) => Until(() => { act(); return true; });
        public Harness Wait(int frames)
        {
            int left = -1;
            // The count starts when the step is first reached, not when it is built. With frames 3
            // it is true on its fourth check, three frames later.
            return Until(() => { if (left < 0) left = frames; return left-- == 0; });
        }
        public Harness Hold(Btn button, bool down) => Do(() => SDL_JoystickSetVirtualButton(Pad, (int)button, (byte)(down ? 1 : 0)));
        public Harness Move(Axis axis, short value) => Do(() => SDL_JoystickSetVirtualAxis(Pad, (int)axis, value));
        /// <summary>
        /// Three frames down and three up let the game see both the press and the release.
        /// </summary>
        public Harness Tap(Btn button) => Hold(button, true).Wait(3).Hold(button, false).Wait(3);
        public Harness Pull(Axis axis) => Move(axis, short.MaxValue).Wait(3).Move(axis, short.MinValue).Wait(3);
        /// <summary>
        /// Clearing Plugged keeps Run from detaching the same pad a second time.
        /// </summary>
        public Harness Unplug() => Do(() => { Plugged = false; SDL_JoystickDetachVirtual(Index); });
        /// <summary>
        /// The two extra frames let the new screen settle after the fade before the next input.
        /// </summary>
        public Harness To(string state) => Until(() => State == state && Get<int>("Fade") == 0).Wait(2);

        // As a player gets there: through the splash and the four training pages to the title, then Start to the menu
        public Harness ToTitle() => To("Help").Tap(Btn.A).Tap(Btn.A).Tap(Btn.A).Tap(Btn.A).To("Title");
        public Harness ToMenu() => ToTitle().Tap(Btn.Start);
        public Harness Choose(int item)
        {
            // item counts Down presses from the first menu entry, so 0 picks that entry.
            for (int i = 0; i < item; i++) Tap(Btn.Down);
            return Tap(Btn.A);
        }
        public Harness ToPlay() => ToMenu().Tap(Btn.A).To("Play");

        public override void Update(GameTime gameTime)
        {
            // A stuck step fails the test after 20000 frames instead of hanging it.
            if (++Frame > 20000) throw new TimeoutException("step " + Step + " never finished, state " + State);
            while (Step < Steps.Count && Steps[Step]()) Step++;
            // Finished makes Exit get called only once.
            if (Step == Steps.Count && !Finished)
            {
                Finished = true;
                Game.Exit();
            }
        }

        // Runs the game until the script ends (or the game exits by itself)
        public Harness Run()
        {
            Games.Add(Game1);
            try
            {
                Game1.Run();
            }
            finally
            {
                if (Plugged) SDL_JoystickDetachVirtual(Index); //The next game's pad takes the first place again
            }
            return this;
        }
    }
}
