// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, marketplace and the Guide),
// which MonoGame does not have. Nobody can sign in, nothing can be bought (the game answers as a trial),
// and a Guide message box is drawn over the game and answered from its player's gamepad.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { Alert, Warning }
    public enum NotificationPosition { BottomCenter }

    public static class Guide
    {
        public static bool SimulateTrialMode = true; //Unpaid until a test's own call sets this to false
        public static bool IsTrialMode { get { return SimulateTrialMode; } } //Nothing can be bought here, so the game stays a trial
        public static NotificationPosition NotificationPosition; //Where the guide's notifications are placed
        public static bool IsVisible { get { return Box != null; } } //True while a message box is open
        internal static MessageBox Box; //The open message box, or null

        /// <summary>
        /// Callback and state are ignored here and any open box is replaced, whereas XNA calls the
        /// callback once the box closes and throws while the Guide is already visible.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Box = new MessageBox { Player = player, Title = title, Text = text, Buttons = buttons.ToList(), Focus = focusButton }; //Opens the message box for this player
            return Box.Answer.Task;
        }
        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result; //The index of the button chosen, or null when the box was cancelled
        }
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            return Task.FromResult(defaultText); //There is no keyboard to type on, so the default text is the answer
        }
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
        public static void ShowMarketplace(PlayerIndex player) { } //Buys nothing: the game stays a trial
        public static void ShowSignIn(int paneCount, bool onlineOnly) { } //Signs nobody in
    }

    class MessageBox
    {
        public PlayerIndex Player; //The player whose gamepad answers the box
        public string Title; //The title of the box
        public string Text; //The message of the box
        public List<string> Buttons; //The answers the player can choose
        public int Focus; //The button currently chosen
        public TaskCompletionSource<int?> Answer = new TaskCompletionSource<int?>(); //Completes once the player answers
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers = new SignedInGamerCollection(); //Nobody is signed in
        public string Gamertag; //The gamer's name
    }
    public class SignedInGamer : Gamer
    {
        public bool IsGuest; //Whether the profile is a guest
        public bool IsSignedInToLive; //Whether the profile is signed in to LIVE
        public GamerPrivileges Privileges = new GamerPrivileges(); //What the profile may do
    }
    public class GamerPrivileges
    {
        public bool AllowPurchaseContent; //Whether the profile may buy
    }
    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } } //Nobody can sign in
    }

    public class GamerServicesComponent : DrawableGameComponent
    {
        SpriteBatch Batch; //Draws the open message box
        SpriteFont Font; //The game's font
        Texture2D White; //A white pixel for the panel
        bool Ready; //Sets to true once no answering button is held, so the press that opened the box does not answer it
        bool? Chosen; //A (true) or B (false) once pressed to answer; the box answers when it is released, so the game does not take the press too

        public GamerServicesComponent(Game game) : base(game) { }

        protected override void LoadContent()
        {
            Batch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("Font");
            White = new Texture2D(GraphicsDevice, 1, 1);
            White.SetData(new[] { Color.White });
        }

        public override void Update(GameTime gameTime)
        {
            MessageBox box = Guide.Box;
            if (box == null) return;
            GamePadState pad = GamePad.GetState(box.Player);
            bool a = pad.Buttons.A == ButtonState.Pressed;
            bool b = pad.Buttons.B == ButtonState.Pressed;
            bool up = pad.DPad.Up == ButtonState.Pressed || pad.ThumbSticks.Left.Y > 0.5f;
            bool down = pad.DPad.Down == ButtonState.Pressed || pad.ThumbSticks.Left.Y < -0.5f;
            if (Chosen != null && !a && !b)
            {
                Guide.Box = null; //Closes the box
                box.Answer.SetResult(Chosen == true ? box.Focus : (int?)null);
                Chosen = null;
            }
            else if (Ready)
            {
                if (a || b) Chosen = a; //Answers once the button is released
                else if (up) box.Focus = (box.Focus + box.Buttons.Count - 1) % box.Buttons.Count; //Moves up a button, wrapping
                else if (down) box.Focus = (box.Focus + 1) % box.Buttons.Count; //Moves down a button, wrapping
            }
            Ready = !(a || b || up || down); //The next press counts only once every button is up
        }

        public override void Draw(GameTime gameTime)
        {
            MessageBox box = Guide.Box;
            if (box == null) return;
            string text = "", line = "";
            foreach (string word in box.Text.Split(' ')) //Wraps the message to the panel's width
            {
                if (line != "" && Font.MeasureString(line + " " + word).X > 720) { text += line + "\n"; line = word; }
                else line = line == "" ? word : line + " " + word;
            }
            text += line;
            Batch.Begin();
            Batch.Draw(White, new Rectangle(0, 0, 1280, 720), Color.Black * 0.5f); //Dims the game behind the box
            Batch.Draw(White, new Rectangle(240, 160, 800, 400), new Color(20, 40, 20)); //The panel
            Batch.DrawString(Font, box.Title, new Vector2(280, 190), Color.Yellow);
            Batch.DrawString(Font, text, new Vector2(280, 250), Color.White);
            float y = 280 + Font.MeasureString(text).Y;
            for (int i = 0; i < box.Buttons.Count; i++) Batch.DrawString(Font, (i == box.Focus ? "> " : "   ") + box.Buttons[i], new Vector2(280, y + i * 40), i == box.Focus ? Color.Yellow : Color.White);
            Batch.End();
        }
    }
}
