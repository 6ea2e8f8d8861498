using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using TEMPLATE;

namespace Hide_and_Scare
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics; //Our graphics manager object, which we will use to adjust and manage graphics
        SpriteBatch spriteBatch; //The sprite batch object that we use to draw sprites/images to the screen

        GamePadState Control; //Our player controlling object that we will read to capture and check for player input

        /// <summary>
        /// Written and read with XmlSerializer, which needs this public type, its public field and
        /// the parameterless constructor. Load_Set and Save_Set index Scores with Highscore.Score's
        /// length, so Scores must have at least that many slots.
        /// </summary>
        public class SaveGameData //The class we will use to define what will be saved
        {
            public score [] Scores; //An array to store highscores in

            /// <summary>
            /// The ten slots start as null references, and Init_Game fills them before Save_Set
            /// writes into them. A file read back by LoadData brings its own array, so a file with
            /// fewer entries than Highscore.Score makes Load_Set throw inside LoadData's try.
            /// </summary>
            public SaveGameData() { Scores = new score[10]; } //Initializes the highscore array with 10 scores
        }

        SaveGameData savegamedata = new SaveGameData(); //A container for our save game data
        /// <summary>
        /// Used as the storage container name and, with ".sav" appended, as the file name inside
        /// it; it also appears in the corrupt-save message.
        /// </summary>
        string File_Name = "Game_Save"; //The filename we will save our data as

        /// <summary>
        /// Starting in Load makes the first Update call Load and makes Draw show the LOADING
        /// screen.
        /// </summary>
        state State = state.Load; //Our current state, initialized to "Load"
        /// <summary>
        /// Only takes effect inside FadeScreen, once the screen is fully faded out.
        /// </summary>
        state TargetState; //A state we will gradually fade to

        SpriteFont Font; //A font that we can use to draw writing on the screen
        SpriteFont Font2; //A second font that we can use to draw writing on the screen

        /// <summary>
        /// While Error.Show is true, Update runs nothing but Error_Show and the steps at its end
        /// that always run.
        /// </summary>
        error Error = new error(); //An error object that we can use to return the game to

        int Score1; //A highscore, set by ourselves and then looked up in the highscores later
        int Score2; //A second highscore, set by ourselves and then looked up in the highscores later

        bool DataLoaded; //Whether or not the data for our game has been loaded
        StorageDevice Storage_Device; //The device that will be used to load and save data
        StorageContainer Storage_Container; //Our container for save games
        IAsyncResult Selector_Result; //Allows us to detect when the storage device has been picked
        IAsyncResult Container_Result; //Allows us to detect when the container for save games is setup
        bool StorageDeviceSelected; //Sets to true once we have called for a storage device's selection

        /// <summary>
        /// A countdown, not a flag. Setting it to 30 freezes navigation and fading. Update lowers
        /// it once per call and SaveData runs on the call where it is 1, so the save happens on the
        /// 30th update after the request and the SAVING bar stays up that long.
        /// </summary>
        int SaveGameRequested; //Tracks if we have requested the game to be saved

        AudioCategory Volume; //Holds volume controls for certain audio we are interested in changing
        AudioEngine MyAudioEngine; //Holds the instructions and settings for our game's audio
        WaveBank MyWaveBank; //Holds the wave bank file references
        SoundBank MySoundBank; //Holds the cues for playing sounds from our sound bank
        Cue Music; //Holds the cues for playing background music

        MoveZoomState MIROVIA = new MoveZoomState(); //An object we can use to store and control information about our cover gallery

        highscore Highscore = new highscore(false); //An object we can use to store and control information about our highscores
        /// <summary>
        /// Load lowers this to 0 over three calls and loads on the fourth, so Draw has already
        /// shown the upsell image and LOADING before the blocking content loads start.
        /// </summary>
        int Load_Wait = 3; //Lets us delay for a bit before loading the game

        Texture2D image_title;
        Texture2D image_box;

        Texture2D image_mirovia_bar;
        Texture2D image_mirovia_back;
        Texture2D image_mirovia_arrow;
        Texture2D image_mirovia_controls;
        Texture2D image_mirovia_logo;
        Texture2D image_mirovia_coin;

        Texture2D[] image_covers = new Texture2D[45];

        /// <summary>
        /// Indexed by MIROVIA.Image, which ranges over image_covers, so this array must keep the
        /// same 45 entries in the same order as the "cover (n)" assets.
        /// </summary>
        string[] Titles = new string[] { "A Killer's Dream", "Crisis Nuclear Holocaust", "Mirror", "Advanced Rock Paper Scissors", "Arrow Run", "Bed Time Nursery Rhymes", "Blow", "Cassie's Corner", "Drop Zone", "Head Shot", "Head Shot 2", "Head Shot Z", "The Secret To The Perfect Pickup Line", "Reef Rave", "The Drinking Game", "The Headsman", "Wacky Water Fun", "War: The Card Game Advanced", "Who Did I Date Last Night?", "Don't Be Nervous Talking To Girls", "Hotel Danger", "Boom Chick Chick", "Mind Warp", "Murder On Snake Road", "Asylum", "Hockey Fights", "Toad Man's Bizarre Quest", "Catch Me If You Can", "Johnny's Minefield", "Johnny's Skydiving Lessons", "Ranger", "Try Not To Fart", "RAID", "So Many Girls So Little Time", "Game 35", "Outbreak On Uranus", "Shooting Models", "Fortune Cookies In Bed", "Office Affairs", "LOAD", "Lazy Gamer", "Help Fight Breast Cancer", "Shoot or Date", "Why Did I Buy This?", "Hide and Scare" }; //The titles of each cover in our gallery

        Texture2D image_control_a;
        Texture2D image_control_b;
        Texture2D image_control_x;
        Texture2D image_control_y;
        Texture2D image_control_back;
        Texture2D image_menu_pointer;

        Texture2D videoTexture; //Holds the texture from our video
        Texture2D image_volume0;
        Texture2D image_volume1;
        Texture2D image_video_title;

        Texture2D image_upsell;

        bool Back_Pressed;
        bool Start_Pressed;
        bool A_Pressed;
        bool B_Pressed;
        bool X_Pressed;
        bool Y_Pressed;
        bool Move_Pressed;

        /// <summary>
        /// Starts false. Check_Trial_Mode sets it true the first time it sees full mode, whether
        /// the game was bought during this session or started unlocked.
        /// </summary>
        bool I_Bought_The_Game; //Tracks if we have played the full game yet, and if not, then if we need to play a message about trial mode
        int Fade;
        int Fade_Target;
        /// <summary>
        /// Number of frames for each half of a fade. Fade counts up to this and back down, and the
        /// black overlay's alpha is Fade / Fade_Speed, so a full transition takes 30 draws.
        /// </summary>
        int Fade_Speed = 15;
        int Splash_Counter = 0;

        /// <summary>
        /// True while the title waits for Start. Init_Title resets storage and the menu selection
        /// only when this is true.
        /// </summary>
        bool Press_Start = true; //Sets to false once press start has been pressed and can be reset to true when we save data and go back to the title screen

        int Menu_Selection = 0; //Tracks which menu item is highlighted in the title screen
        
        /// <summary>
        /// Positions carry meaning: Title_Nav and Draw_Main_Menu_Long use fixed indices (0 Play, 1
        /// help, 2 to 9 control pages, 10 gallery, 11 unlock), and the last item is reachable only
        /// in trial mode. Reordering or inserting items changes what each index does.
        /// </summary>
        string[] Menu_Items = new string[] { "Play", "How to Scare People", "Lure Left Trigger", "Lure Right Trigger", "Lure Left Bumper", "Lure Right Bumper", "Scare A", "Scare B", "Scare X", "Scare Y", "AldaTia", "Unlock Full Game" }; //An array to hold each and every menu item on the title page
        
        Color Text_Color = Color.White; //Lets us set the color of our menu text
        /// <summary>
        /// Used as radians by Math.Sin for the pulsing text and the menu pointer.
        /// </summary>
        float Pulse;

        bool Music_Is_On = true; //Tracks if the background music is playing or muted
        bool Menu_Short = false; //Selects the short button menu instead of the long list menu on the title screen

        VideoPlayer player = new VideoPlayer(); //Our video player that will hold our video control and information
        Video video; //Our video object that we will load from our content manager and pass to our media player
        bool Pause; //Sets to true once the pause option has been selected from the play page
        bool Guide_Paused; //Tracks if the game was automatically paused by the xbox live guide opening
        int Pause_Counter; //Used for flashing the word "PAUSE" on screen when the game is paused
        
        /// <summary>
        /// One latch per gamepad, indexed by the PlayerIndex value 0 to 3, so a held button on one
        /// pad does not block another pad.
        /// </summary>
        bool [] APressed = new bool [4]; //Used for checking if a particular gamepad's A button has been and remains pressed
        bool [] BPressed = new bool [4]; //Used for checking if a particular gamepad's B button has been and remains pressed
        
        /// <summary>
        /// Range 0 to 3, cast to PlayerIndex wherever it is used. Only this pad drives the title
        /// menu, gallery, controls, play and highscore screens.
        /// </summary>
        int Primary_Pad; //The controller that we are paying attention to both during training and during gameplay.  Set to the first player to press start.
        int Secondary_Pad; //Lets us easily book-keep which additional gamepads need to rejoin the game if a player has been disconnected

        int Girl; //Which girl image we are using from our array
        Texture2D[] image_girl = new Texture2D[5]; //Our array to hold our girl sprites
        bool Show_Girl; //Sets to true once a girl should be on screen
        bool Show_Contrast; //Sets to true once the contrast setting should be on screen
        bool Contrast_Up; //Tracks if the contrast setting is going down or up
        bool Show_Scare; //Sets to true once a mad girl should be on screen
        bool LT_Pressed; //Prevents the user from adjusting the target until they have first released the left trigger
        bool RT_Pressed; //Prevents the user from adjusting the target until they have first released the right trigger
        bool LB_Pressed; //Prevents the user from adjusting the target until they have first released the left bumper
        bool RB_Pressed; //Prevents the user from adjusting the target until they have first released the right bumper
        
        float Coin; //The angle of our coin on the splash screen
        
        int Contrast_Delay = 0; //Used to set the delay between each increment of the pink meter
        /// <summary>
        /// Bars on the pink meter; Play_Nav keeps the value between 0 and 20.
        /// </summary>
        int Contrast_Num = 10; //The amount of pink bars to be drawn
        Vector2 Girl_Position; //Holds the X and Y values that we will use to position our girl sprite in our world
        Vector2 Girl_Target_Position; //Holds the X and Y values for a new random girl position that we will use to make our girl sprite wander around the screen

        /// <summary>
        /// When this is false, pressing Start marks data as loaded at once, Check_Profile does no
        /// profile or storage checks, and the SAVING and LOADING overlays are never drawn.
        /// </summary>
        bool Uses_Data = false;

        Texture2D image_scare_a;
        Texture2D image_scare_b;
        Texture2D image_scare_x;
        Texture2D image_scare_y;
        scare_type Scare_Type; //Determines what kind of scare will happen
        /// <summary>
        /// Index into image_scare. Fart always uses 0; the other scares take
        /// MyMath.GetRandomInteger(1, 6), which must stay inside image_scare's seven slots.
        /// </summary>
        int Scare; //The image that we will use for the scare
        /// <summary>
        /// A float that only counts in whole steps of 1 from 0, so the == tests against whole
        /// numbers stay exact; 7200 is far below the point where a float loses integer precision.
        /// </summary>
        float Scare_Timer; //We use this to control our various sequences of the scare
        /// <summary>
        /// Stages: 0 grow in, 1 shake, 2 owned stamp, 3 hidden wait, 4 second grow in, 5 second
        /// shake. Normal ends after 1, Owned goes 0 1 2, Double goes 0 1 3 4 5, and Fart stays on
        /// 1.
        /// </summary>
        int Scare_Stage; //Sets the stage of a scare.  Fade in/out, kept up, or second picture for double scare.
        Texture2D image_lure_left_bumper;
        Texture2D image_lure_right_bumper;
        Texture2D image_lure_left_trigger;
        Texture2D image_lure_right_trigger;
        Texture2D [] image_scare = new Texture2D[7];
        int Help = 0; //The help page currently being shown
        Texture2D [] image_help = new Texture2D[4]; //Holds the images for the help/training screens
        Cue VO; //Holds the cues for playing voice over
        Cue Title_Music; //The cue for playing our title screen music
        Texture2D image_lock; //Let's us indicate when a menu item is locked in trial mode

        /// <summary>
        /// Sorts by Score1 from highest to lowest. Score2 is not compared, and List.Sort is not
        /// stable, so entries with equal Score1 can swap places.
        /// </summary>
        static Comparison<score> Highscore_Comparison = (score s1, score s2) => { return s2.Score1.CompareTo(s1.Score1); }; //Allows us to sort lists of scores from highest to lowest
        
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Every draw position in this class hard-codes a 1280 by 720 screen (centres at 640
            // and 360, margins at 128, 1152 and 648), so these values and those numbers must
            // change together.
            graphics.PreferredBackBufferWidth = 1280; //Sets the width of the screen
            graphics.PreferredBackBufferHeight = 720; //Sets the height of the screen
            Content.RootDirectory = "Content";
            // The Guide and Gamer.SignedInGamers calls throughout this class need the gamer
            // services component registered here.
            Components.Add(new GamerServicesComponent(this)); //Adds the library that allows us to use the gamepad, highscores and other XBOX based options
        }


        protected override void Initialize()
        {
            // Order matters: the wave and sound banks need the engine, and the cues fetched below
            // need the sound bank. These files are read by path from the content folder, not
            // through the content manager.
            MyAudioEngine = new AudioEngine("Content\\audio.xgs"); //Sets up our audio engine and tells it which xgs file to look for
            MyWaveBank = new WaveBank(MyAudioEngine, "Content\\Wave Bank.xwb"); //Loads our wavebank file into the audio engine
            MySoundBank = new SoundBank(MyAudioEngine, "Content\\Sound Bank.xsb"); //Loads our soundbank file into the audio engine
            
            Volume = MyAudioEngine.GetCategory("Music"); //Gets the background music category
            // Muting in Title_Nav changes only this category's volume, so only cues in the Music
            // category are affected.
            Volume.SetVolume(1.0f); //Sets the volume for the background music

            // VO and Title_Music must be real cues before Init_Title or Help_Nav calls Stop on
            // them. A Cue can be played only once, so wherever a sound is played again this class
            // first fetches a fresh cue from the sound bank.
            VO = MySoundBank.GetCue("help0"); //Load up the first narration that will play in loop during our title screen music
            Title_Music = MySoundBank.GetCue("title_music"); //Load up the music that will play by default during our title screen

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            Font = Content.Load<SpriteFont>("Font"); //Load our normal font
            Font2 = Content.Load<SpriteFont>("Font2"); //Load our smaller font

            // Loaded here rather than in Load because Draw shows it during the Load state, before
            // Load has run.
            image_upsell = Content.Load<Texture2D>("upsell");
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Not an else: when Error_Show clears Error.Show, the check below lets normal updating
            // resume on the same update.
            if (Error.Show == true) {Error_Show();} //If the error is set to show, we let our error library take control of things and prevent anything else from happening until the error is outdated

            if (Error.Show == false && Guide.IsVisible == false)
            {
                // While a save is pending, navigation, profile checks and trial checks are all
                // skipped, and FadeScreen is frozen too.
                if (SaveGameRequested > 0) 
                { 
                    if (SaveGameRequested == 1) SaveData(); //Saves our highscore data when it is requested
                    SaveGameRequested--; //Increments down from 30 while our "Saving" message is visible
                }
                else
                {
                    // FadeTo sets Fade_Target, so the screen that called it stops receiving input
                    // from the next update on. This keeps a held button from starting a second
                    // transition.
                    if (Fade == 0 && Fade_Target == 0) //Don't do ANYTHING if the screen still fading out or in OR if the Highscores are still saving
                    {
                        if (State == state.Load) Load(); //If loading, then load
                        else if (State == state.Splash) Splash_Nav(); //If on the splash screen, then run the splash screen
                        else if (State == state.Title) Title_Nav(); //If on the title page, then check it for controller inputs
                        else if (State == state.MIROVIA) MIROVIA_Nav(); //If on the MIROVIA page, then check it for controller inputs
                        else if (State == state.Help) Help_Nav(); //If on the training page, then check it for controller inputs
                        else if (State == state.Controls) Controls_Nav(); //if on the controls page, then check it for controller inputs
                        else if (State == state.Highscores) Highscores_Nav(); //If on the highscores page, then check it for controller inputs
                        else Play_Nav(); //If on the level page, then check it for controller inputs

                        // Runs only when no fade or save is in progress, after the current
                        // screen's own navigation.
                        Check_Profile(); //Checks the current profile to determine if we are loading our data, if our profile status changes, or if we are in guest mode
                        // Runs on every idle update but acts only once, on the first update that
                        // sees full mode.
                        Check_Trial_Mode(); //Checks if we are in trial mode, at which point we switch that off the first time the player's profile accesses the live marketplace to buy the game
                    }
                }
            }            

            if (State == state.Splash || State == state.MIROVIA) //If we are in the splash screen or MIROVIA screen, then we spin our coin
            {
                // Whole degrees per update, with ToRadians applied when drawing, so the == 360
                // test is exact and one turn takes 360 updates.
                Coin++; //Increment the angle of our coin
                if (Coin == 360) Coin = 0; //Loop our angle back to 0 when it goes over 360
            }

            // Guide_Paused marks a pause the game made itself. Only that kind is lifted
            // automatically when the guide closes; a pause the player chose stays.
            if (Guide.IsVisible == true && State == state.Play && Pause == false) //If the guide is open, then we need to pause the game
            {
                Guide_Paused = true; //Tell the game that we are going to auto-pause
                Pause_Game(); //Pause the game
            }
            
            if (Guide.IsVisible == false && State == state.Play && Pause == true && Guide_Paused == true) UnPause_Game(); //If the guide is closed and the game is set to pause, then unpause the game

            // Runs every update, even while a message box or the guide is up, so cues keep playing
            // and stopping.
            MyAudioEngine.Update(); //Tell the audioengine to update itself every cycle

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // A single SpriteBatch Begin/End pair wraps all drawing, so the screen draw methods
            // and overlays below must not call Begin or End themselves.
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            //While in "load" mode, we simply display the loading message and do nothing else
            if (State == state.Load) 
            {
                spriteBatch.Draw(image_upsell, Vector2.Zero, Color.White); //Draws our cover image
                // Centred on (640, 485). The vertical origin uses the height of "0" as a one-line
                // height, the same pattern used for all text in this class.
                spriteBatch.DrawString(Font, "LOADING", new Vector2(1280 / 2, 720 - 235), Color.White, 0, new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draws our menu text
            } 

            else if (State == state.Title) Title_Draw(); //Draws the title page
            else if (State == state.Splash) Splash_Draw(); //Draws the splash page
            else if (State == state.MIROVIA) MIROVIA_Draw(); //Draws the MIROVIA page
            else if (State == state.Help) Help_Draw(); //Draws the training page
            else if (State == state.Controls) Controls_Draw(); //Draws the controls page
            else if (State == state.Highscores) Highscores_Draw(); //Draws the highscores page
            else Play_Draw(); //Draws our level

            // Shown only when storage is in use; both overlays sit on top of whatever screen is
            // current.
            if (Uses_Data)
            {
                if (SaveGameRequested > 0) //Draws our saving message
                {
                    spriteBatch.Draw(image_mirovia_bar, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1, SpriteEffects.None, 0); //Draws our bar behind the message
                    spriteBatch.DrawString(Font, "SAVING", new Vector2(1280 / 2, 720 / 2), Color.White, 0, new Vector2(Font.MeasureString("SAVING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draws our saving text
                }

                // Shown from the Start press until LoadData marks data as loaded, unless a removed
                // memory unit has set Error.No_Load.
                if (Press_Start == false && DataLoaded == false && Error.No_Load == false) //Draws our loading message while we are loading our data from a storage device
                {
                    spriteBatch.Draw(image_mirovia_bar, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1, SpriteEffects.None, 0); //Draws our bar behind the message
                    spriteBatch.DrawString(Font, "LOADING", new Vector2(1280 / 2, 720 / 2), Color.White, 0, new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draws our loading text
                }
            }

            // Fading advances from Draw, not Update, so state changes and the Init methods called
            // in FadeScreen run once per draw call.
            FadeScreen();
            // Alpha example: Fade 5 with Fade_Speed 15 gives a black layer at one third opacity;
            // at 15 the screen is fully black.
            if (Fade > 0) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black * MathHelper.Lerp(0, 1, (float)Fade / Fade_Speed)); //Draws our fade screen

            spriteBatch.End();

            base.Draw(gameTime);
        }

        void Load() //The level dedicated to running our load screen
        {
            if (Load_Wait > 0) Load_Wait--; //Lets the load screen display for N number of frames
            else //Begin loading assets to memory
            {
                // Runs once, because after FadeTo below Update no longer calls Load. Numbered
                // assets share one name space: image_scare uses "0" to "6", image_girl uses "7" to
                // "11" through the +7 offset, and the covers use "cover (0)" to "cover (44)".
                video = Content.Load<Video>("video"); //Loads our video file

                image_lock = Content.Load<Texture2D>("lock");

                image_owned = Content.Load<Texture2D>("owned");
                image_contrast = Content.Load<Texture2D>("contrast");

                image_scare_a = Content.Load<Texture2D>("scare a");
                image_scare_b = Content.Load<Texture2D>("scare b");
                image_scare_x = Content.Load<Texture2D>("scare x");
                image_scare_y = Content.Load<Texture2D>("scare y");

                image_lure_right_trigger = Content.Load<Texture2D>("lure right trigger");
                image_lure_left_trigger = Content.Load<Texture2D>("lure left trigger");
                image_lure_right_bumper = Content.Load<Texture2D>("lure right bumper");
                image_lure_left_bumper = Content.Load<Texture2D>("lure left bumper");

                image_volume0 = Content.Load<Texture2D>("volume0");
                image_volume1 = Content.Load<Texture2D>("volume1");
                image_video_title = Content.Load<Texture2D>("video_title");

                image_title = Content.Load<Texture2D>("title");
                image_box = Content.Load<Texture2D>("box");

                image_control_a = Content.Load<Texture2D>("control_a");
                image_control_b = Content.Load<Texture2D>("control_b");
                image_control_x = Content.Load<Texture2D>("control_x");
                image_control_y = Content.Load<Texture2D>("control_y");
                image_control_back = Content.Load<Texture2D>("back");
                image_menu_pointer = Content.Load<Texture2D>("menu_pointer");

                image_mirovia_bar = Content.Load<Texture2D>(@"MIROVIA/mirovia_bar"); //Load the bar image for the MIROVIA
                image_mirovia_back = Content.Load<Texture2D>(@"MIROVIA/mirovia_back"); //Load the black/red background image for the splash and MIROVIA
                image_mirovia_arrow = Content.Load<Texture2D>(@"MIROVIA/mirovia_arrow"); //Load the arrow image for the MIROVIA
                image_mirovia_controls = Content.Load<Texture2D>(@"MIROVIA/mirovia_controls"); //Load the controls image for the MIROVIA
                image_mirovia_coin = Content.Load<Texture2D>(@"MIROVIA/mirovia_coin"); //Load the coin image for the splash and MIROVIA
                image_mirovia_logo = Content.Load<Texture2D>(@"MIROVIA/mirovia_logo"); //Load the logo on top of the coin for the splash and MIROVIA

                //Store the image components of all of our MIROVIA covers into the MIROVIA array for display later
                for (int a = 0; a < image_covers.Length; a++) image_covers[a] = Content.Load<Texture2D>(@"MIROVIA/cover ("+a.ToString()+")");

                //Store the image components of all of our help/training pages in the help image array for display later
                for (int a = 0; a < image_help.Length; a++) image_help[a] = Content.Load<Texture2D>("help"+a.ToString());

                //Store the image components of all of our potential girl to scare in the girl image array for display later
                for (int a = 0; a < image_girl.Length; a++) image_girl[a] = Content.Load<Texture2D>((a+7).ToString());

                //Store our potential scare images
                for (int a = 0; a < image_scare.Length; a++) image_scare[a] = Content.Load<Texture2D>(a.ToString());

                // Must run before the splash, because it fills the highscore slots that Create_Set
                // and Load_Set write into.
                Init_Game(); //Initialize game causes our program to begin running its normal draw and update cycle
                // Setting Fade_Target here stops Update from calling Load again while the fade
                // runs.
                FadeTo(state.Splash);
            }
        }       

        void Init_Game()
        {
            //Initialize the free trial mode flag if we are loaded up in trial mode and need to alert the player if they attempt to play the full game
            if (Guide.IsTrialMode) I_Bought_The_Game = false;

            // Replaces every slot in both arrays with a new score, so later copies write fields
            // instead of reaching null. The bound is Highscore.Score.Length, so
            // savegamedata.Scores needs at least that many slots.
            for (int a = 0; a < Highscore.Score.Length; a++) //Initialize our highscores
            {
                Highscore.Score[a] = new score();
                savegamedata.Scores[a] = new score();
            }

            //Position the guide notifications at the bottom center
            Guide.NotificationPosition = NotificationPosition.BottomCenter;
        }

        /// <summary>
        /// Called from FadeScreen each time the title is entered, while the screen is fully black,
        /// including returns from help, controls and the gallery.
        /// </summary>
        void Init_Title()
        {
            // The title music restarts from the beginning on every entry to the title. The cue is
            // replaced because a stopped Cue cannot be played again.
            Title_Music.Stop(AudioStopOptions.Immediate); //Stop loop playing the title screen music

            Title_Music = MySoundBank.GetCue("title_music"); //Load the cue for title screen music
            Title_Music.Play(); //Play loop the title screen music

            VO.Stop(AudioStopOptions.Immediate); //Stop playing whatever instructions we were playing
            // Prepared but not played; the left trigger in Play_Nav starts it. Any help or
            // controls narration still playing is cut off here.
            VO = MySoundBank.GetCue("whisper"); //Load the whisper sound we play during the actual playing of the game

            // Only a return to Press Start drops the storage device and container, so the next
            // Start opens the device selector again. This is also how a corrupt save gets a new
            // load attempt.
            if (Press_Start == true) //If we are navigating the main menu for the first time, then we need to reset some things
            {
                StorageDeviceSelected = false; //Tells our program to call for a storage device to load or save to
                Storage_Device = null;
                Storage_Container = null;
                Container_Result = null; //Insures that the storage device and container are gone and force a new load cycle in the event that a save game is corrupted
            }

            // Returning from a sub-screen keeps the highlighted item.
            if (Press_Start == true) Menu_Selection = 0; //If we are not already doing something else, then we want our title screen to start off with the play option selected

            State = state.Title; //Change states to title, which will load all the appropriate controls for the level
            Pause = false; //Make sure we are game is unpaused always when we start a new level
            Guide_Paused = false; //Makes sure we know the game is not in auto-pause mode
        }

        /// <summary>
        /// Clears only the overlays; Scare_Stage and the timers are set fresh whenever a scare
        /// starts.
        /// </summary>
        void Init_Level()
        {
            Show_Girl = false; //Make sure we erase any previous sim before beginning a new sim so we can see the beginning of it
            Show_Contrast = false; //Make sure we erase any previous sim before beginning a new sim so we can see the beginning of it
            Show_Scare = false; //Make sure we erase any previous sim before beginning a new sim so we can see the beginning of it
            Pause = false; //Make sure we are game is unpaused always when we start a new level
            Guide_Paused = false; //Makes sure we know the game is not in auto-pause mode
        }

        void Splash_Nav()
        {
            // Never reset, and the splash is entered only once, from Load, so it shows once per
            // launch. At 60 updates a second, 120 updates is two seconds.
            Splash_Counter++; //Increments up to time out the splash screen
            if (Splash_Counter == 1) MySoundBank.PlayCue("silverdollar");
            if (Splash_Counter == 120) //After a good period, we automatically exit to the help screen
            {
                Help = 0;
                // First play of the help0 cue fetched in Initialize, so no fresh cue is needed
                // here.
                VO.Play(); //Play our narration
                FadeTo(state.Help); 
            } 
        }
        void Splash_Draw()
        {
            spriteBatch.Draw(image_mirovia_coin, new Vector2(1280 / 2, 720 / 2), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_mirovia_coin.Width / 2, image_mirovia_coin.Height / 2), 1, SpriteEffects.None, 0); //Draws our spinning coin image
            spriteBatch.Draw(image_mirovia_logo, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_mirovia_logo.Width / 2, image_mirovia_logo.Height / 2), 1, SpriteEffects.None, 0); //Draws our logo
        }

        void Help_Nav() //Control method for going through the training screen
        {
            // Every pad can turn the help pages here, each with its own latch, because Primary_Pad
            // is not set until Start is pressed on the title.
            for (int a = 0; a < 4; a++) //Loops through each of our players to check for motions
            {
                Control = GamePad.GetState((PlayerIndex)a);

                // A latch clears only on release, so holding A advances one page, not one page per
                // update.
                if (Control.Buttons.A == ButtonState.Released) APressed[a] = false; //Resets the A type check for this gamepad
                if (Control.Buttons.B == ButtonState.Released) BPressed[a] = false; //Resets the B type check for this gamepad

                if (Control.Buttons.A == ButtonState.Pressed) //A button was pressed
                {
                    if (APressed[a] == false)
                    {
                        VO.Stop(AudioStopOptions.Immediate);
                        Help++; //Go to the next help page
                        // Past the last page, index 3. Help is put back to 3 because Help_Draw
                        // indexes image_help's four images and still draws during the fade-out. VO
                        // gets a fresh help0 cue that is not played.
                        if (Help == 4) //If we are done with all of the help pages, then return back to the title screen
                        {
                            Help = 3;
                            VO = MySoundBank.GetCue("help0");
                            FadeTo(state.Title);
                        }
                        else //Else, display the next picture and read the next instructions
                        {
                            // Cue names help0 to help3 follow the page number.
                            VO = MySoundBank.GetCue("help"+Help.ToString());
                            VO.Play();
                        }
                        MySoundBank.PlayCue("click"); //Play the menu click sound

                        APressed[a] = true; //Set the A type check for this gamepad to prevent us from accidentally skipping the second page
                    }
                }

                else if (Control.Buttons.B == ButtonState.Pressed)
                {
                    if (BPressed[a] == false)
                    {
                        // On the first page, B only plays the click.
                        if (Help > 0)
                        {
                            Help--; //Go to the previous help page
                            VO.Stop(AudioStopOptions.Immediate); //Stop reading text
                            VO = MySoundBank.GetCue("help"+Help.ToString()); //Loads our new help page text
                            VO.Play(); //Play our text
                        }
                        MySoundBank.PlayCue("click"); //Play the menu click sound
                        BPressed[a] = true; //Set the B type check for this gamepad to prevent us from accidentally skipping pages
                    }
                }
            }
        }
        void Help_Draw() //The draw function for our training screen
        {
            spriteBatch.Draw(image_help[Help], Vector2.Zero, Color.White); //Draws our help image

            // The icon is centred on (1152 - w/2, 648 - h/2), so it spans x from 1152 - w to 1152,
            // and "Next" ends 5 px to its left.
            spriteBatch.Draw(image_control_a, new Vector2(1152 - image_control_a.Width / 2, 648 - image_control_a.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0); //Draws our A button controller icon
            spriteBatch.DrawString(Font, "Next", new Vector2(1152 - image_control_a.Width - 5 - Font.MeasureString("Next").X, 648 - image_control_a.Height / 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //the text which describes the A button

            if (Help > 0) //Only display our back button when we are not on the first page
            {
                spriteBatch.Draw(image_control_b, new Vector2(128 + image_control_a.Width / 2, 648 - image_control_a.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0); //Draws our B button controller icon
                spriteBatch.DrawString(Font, "Back", new Vector2(128 + image_control_a.Width + 5, 648 - image_control_a.Height / 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //the text which describes the B button
            }
        }

        void Title_Nav() //Control method for going through the title screen
        {
            // Before Start, the Back latch clears only when all four pads have released Back. The
            // press that left the menu set the latch, so holding it cannot also exit the game.
            if (Press_Start == true) //If press start has not finished or the title menu has not been selected, then we only check for start button presses and reset information
            {
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Released) Back_Pressed = false;

                if (Back_Pressed == false)
                {
                    // The first pad found pressing Start becomes Primary_Pad, and the break stops
                    // later pads from taking over in the same update.
                    for (int a = 0; a < 4; a++) //Look for either player to press start
                    {
                        Control = GamePad.GetState((PlayerIndex)a);

                        if (Control.Buttons.Start == ButtonState.Pressed) 
                        {
                            // With storage in use, defaults are written and a new device will be
                            // chosen, with Check_Profile then driving LoadData. Without storage,
                            // data counts as loaded at once.
                            if (Uses_Data)
                            {
                                Create_Set();
                                DataLoaded = false;
                                StorageDeviceSelected = false;
                            }
                            else DataLoaded = true;
                            Menu_Selection = 0;
                            Press_Start = false; //Flags press start as over and direct our code to the main menu
                            Primary_Pad = a; //Set the press-starting player as the primary one
                            MySoundBank.PlayCue("click"); //Play the menu click sound
                            break;
                        }

                        // Reached only while the Back latch is clear, so a Back held since leaving
                        // the menu does not exit.
                        if (Control.Buttons.Back == ButtonState.Pressed) Exit();
                    }
                }
            }

            else if (Uses_Data == false || DataLoaded == true && Storage_Device != null && Storage_Device.IsConnected == true && SaveGameRequested == 0) //If press start is over, then we check for controls to access the menu
            {
                // This block runs when Uses_Data is false, or when data is loaded, the device is
                // present and no save is pending, because && binds tighter than ||.
                Control = GamePad.GetState((PlayerIndex)Primary_Pad);

                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false; //Reset the A type check for this gamepad
                // Cleared here so that a Back held from the previous screen is not taken as a new
                // press below.
                if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false; //Resets the Back button check for this gamepad

                if (Menu_Short == true)
                {
                    if (Control.Buttons.B == ButtonState.Released) B_Pressed = false; //Reset the B type check for this gamepad
                    if (Control.Buttons.X == ButtonState.Released) X_Pressed = false; //Reset the X type check for this gamepad

                    if (Control.Buttons.A == ButtonState.Pressed) //A button was pressed
                    {
                        if (A_Pressed == false)
                        {
                            FadeTo(state.Play);
                            MySoundBank.PlayCue("click"); //Play the menu click sound
                            A_Pressed = true; //Set the A type check for this gamepad to prevent us from stacking presses during playback
                        }
                    }

                    else if (Control.Buttons.B == ButtonState.Pressed) //B button was pressed
                    {
                        if (B_Pressed == false)
                        {
                            if (Music_Is_On == true) //If music is set to play, then mute it
                            {
                                Music_Is_On = false;
                                Volume.SetVolume(0);
                            }
                            else //Set music back to playing
                            {
                                Music_Is_On = true;
                                Volume.SetVolume(1.0f);
                            }
                            MySoundBank.PlayCue("click"); //Play the menu click sound
                            B_Pressed = true; //Set the B type check for this gamepad to prevent us from stacking presses during playback
                        }
                    }

                    else if (Control.Buttons.Y == ButtonState.Pressed) //Y button was pressed
                    {
                        // No latch is needed: FadeTo stops Title_Nav from being called until the
                        // fade ends on another screen.
                        FadeTo(state.MIROVIA);
                        MySoundBank.PlayCue("click"); //Play the menu click sound
                    }

                    else if (Control.Buttons.X == ButtonState.Pressed) //X button was pressed
                    {
                        if (X_Pressed == false)
                        {
                            // Outside trial mode, X only sets its latch.
                            if (Guide.IsTrialMode == true)
                            {
                                // Opening the marketplace needs a profile on the primary pad that
                                // is signed in to LIVE and allowed to buy content; in any other
                                // case the message is shown instead.
                                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                                {
                                    MySoundBank.PlayCue("click");
                                    Guide.ShowMarketplace((PlayerIndex)Primary_Pad);//Opens the xbox dashboard and takes the user to the marketplace, where they can purchase the full version of the game
                                }
                                else
                                {
                                    Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1).ToString(), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                                }
                            }
                            X_Pressed = true; //Set the X type check for this gamepad to prevent us from stacking presses during playback
                        }
                    }
                }
                else
                {
                    // The move latch clears only once both D-pad directions are up and the stick's
                    // Y reads exactly 0, which the default dead zone gives at rest. One push
                    // therefore moves one item.
                    if (Control.DPad.Down == ButtonState.Released && Control.DPad.Up == ButtonState.Released && Control.ThumbSticks.Left.Y == 0) Move_Pressed = false; //Resets the move check for this gamepad

                    if (Control.DPad.Down == ButtonState.Pressed || Control.ThumbSticks.Left.Y < 0) //Player has selected the down menu option
                    {
                        if (Move_Pressed == false)
                        {
                            Menu_Selection++; //Move down one menu item
                            // Wrap rule: trial mode shows all 12 items and wraps after index 11,
                            // while full mode hides Unlock and wraps after 10. Example in full
                            // mode: 10 steps to 11, which equals Length - 1, so it becomes 0.
                            if (Guide.IsTrialMode == true && Menu_Selection == Menu_Items.Length || Guide.IsTrialMode == false && Menu_Selection == Menu_Items.Length - 1) Menu_Selection = 0; //If we are at the last menu item, then wrap back to the first
                            MySoundBank.PlayCue("nav"); //Play the menu navigation sound
                            Move_Pressed = true; //Set the movement type check for this gamepad to ensure we only move one menu selection at a time
                        }
                    }

                    else if (Control.DPad.Up == ButtonState.Pressed || Control.ThumbSticks.Left.Y > 0) //Player has selected the up menu option
                    {
                        if (Move_Pressed == false)
                        {
                            Menu_Selection--; //Move up one menu item
                            if (Menu_Selection == -1) //If we are at the first menu item, then wrap back to the last
                            {
                                // Wraps up to 11 in trial mode and to 10 in full mode, mirroring
                                // the wrap going down.
                                if (Guide.IsTrialMode == true) Menu_Selection = Menu_Items.Length - 1; else Menu_Selection = Menu_Items.Length - 2;
                            }
                            MySoundBank.PlayCue("nav"); //Play the menu navigation sound
                            Move_Pressed = true; //Set the movement type check for this gamepad to ensure we only move one menu selection at a time
                        }
                    }

                    else if (Control.Buttons.A == ButtonState.Pressed) //Player has selected a menu item
                    {
                        if (A_Pressed == false)
                        {
                            if (Menu_Selection == 0) //If they selected play, then send them to the play level
                            {

                                // Stopped and replaced with a fresh, unplayed cue, so Init_Title
                                // can stop and restart it later.
                                Title_Music.Stop(AudioStopOptions.Immediate); //Stop loop playing the title screen music
                                Title_Music = MySoundBank.GetCue("title_music"); //Load the cue for title screen music
                                FadeTo(state.Play);
                            }
                            else if (Menu_Selection == 1) //If they selected train, then send them to the training level
                            {
                                // Starts help at page 0 with a fresh help0 cue, because a cue that
                                // has played cannot replay.
                                Help = 0;
                                VO = MySoundBank.GetCue("help0"); //Load up the first part of the help
                                VO.Play(); //Play narration
                                FadeTo(state.Help);
                            }                            
                            else if (Menu_Selection == 2) //The controls for left trigger
                            {
                                // Controls_Draw picks the page image by VO.Name, so these cue
                                // names must exactly match the strings it compares.
                                VO = MySoundBank.GetCue("Lure_Left Trigger"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 3) //The controls for right trigger
                            {
                                VO = MySoundBank.GetCue("Lure_Right Trigger"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 4) //The controls for left bumper
                            {
                                VO = MySoundBank.GetCue("Lure_Left Bumper"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 5) //The controls for right bumper
                            {
                                VO = MySoundBank.GetCue("Lure_Right Bumper"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 6) //The controls for a
                            {
                                VO = MySoundBank.GetCue("Scare_A"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 7) //The controls for b
                            {
                                VO = MySoundBank.GetCue("Scare_B"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 8) //The controls for x
                            {
                                VO = MySoundBank.GetCue("Scare_X"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }
                            if (Menu_Selection == 9) //The controls for y
                            {
                                VO = MySoundBank.GetCue("Scare_Y"); //Load up the narration for this control
                                VO.Play(); //Play narration
                                FadeTo(state.Controls);
                            }

                            else if (Menu_Selection == 10) //If they select the gallery, then show it
                            {
                                FadeTo(state.MIROVIA); //Send the player to see our MIROVIA slideshow
                            }

                            else if (Menu_Selection == 11) //If they select unlock, then send them to the marketplace
                            {
                                // Same sign-in and purchase checks as the X button in the short
                                // menu. The selection goes back to 0 because Unlock disappears
                                // from the menu once the game is bought.
                                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                                {
                                    Menu_Selection = 0;
                                    MySoundBank.PlayCue("click");
                                    Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                                }
                                else
                                {
                                    Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1).ToString(), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                                }
                            }

                            MySoundBank.PlayCue("click"); //Play the menu click sound

                            // Controls_Nav shares this latch, so the A that opens a controls page
                            // is not also read there as Next.
                            A_Pressed = true; //Set the A type check for this gamepad to prevent us from stacking presses on the menus and going back and forth between the menus back to back
                        }
                    }
                }

                // Back works in both menu layouts. It returns to Press Start and drops the storage
                // objects, so the next Start selects a device again.
                if (Control.Buttons.Back == ButtonState.Pressed) //Player pressed back instead of any other menu option
                {
                    if (Back_Pressed == false)
                    {
                        Press_Start = true; //Reset back to press start being looked for
                        StorageDeviceSelected = false;
                        Storage_Device = null;
                        Storage_Container = null;
                        Container_Result = null;
                        MySoundBank.PlayCue("click"); //Play the menu click sound
                        // Latched so that the Press Start branch, which clears it only when every
                        // pad has released Back, cannot treat the same hold as Exit.
                        Back_Pressed = true; //Stops multiple presses of back from passing through and turning off the main menu and the game simultaneously
                    }
                }
            }

            // At 0.1 radians per update, the sine completes one cycle about every 63 updates; the
            // 360 wrap only keeps the value bounded.
            Pulse += 0.1f;
            if (Pulse >= 360) Pulse -= 360;
        }
        void Title_Draw()
        {
            spriteBatch.Draw(image_title, Vector2.Zero, Color.White); //Draws our title image
            // The text scale swings between 0.70 and 0.80.
            if (Press_Start == true) spriteBatch.DrawString(Font, "PRESS START", new Vector2(950, 360), Text_Color, 0, new Vector2(Font.MeasureString("PRESS START").X / 2, Font.MeasureString("0").Y / 2), 0.75f + (float)Math.Sin(Pulse)/20, SpriteEffects.None, 0); //Draws our pulsing press start text

            else if (DataLoaded && SaveGameRequested == 0)
            {
                // Hidden while a save is pending or data is still loading; the SAVING or LOADING
                // bar from Draw shows instead.
                if (Menu_Short) Draw_Main_Menu_Short();
                else Draw_Main_Menu_Long();
            }
            spriteBatch.Draw(image_control_back, new Vector2(128, 538-image_control_back.Height/2), null, Color.White, 0, new Vector2(0, image_control_back.Height/2), 1, SpriteEffects.None, 0); //Draws our Back button controller icon

            // Labels the Back icon with what Back does: exit from Press Start, and a return to
            // Press Start from the menu.
            if (Press_Start == true) spriteBatch.DrawString(Font, "EXIT", new Vector2(128+image_control_back.Width+5, 538-image_control_back.Height/2+2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draws our menu text
            else spriteBatch.DrawString(Font, "NEW", new Vector2(128 + image_control_back.Width + 5, 538 - image_control_back.Height / 2 + 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draws our normal menu once that has been cleared
        }

        /// <summary>
        /// A returns to the title, where Init_Title stops the narration.
        /// </summary>
        void Controls_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false; //Reset the A type check for this gamepad
            if (Control.Buttons.A == ButtonState.Pressed) //A button was pressed
            {
                if (A_Pressed == false)
                {
                    FadeTo(state.Title);
                    MySoundBank.PlayCue("click"); //Play the menu click sound
                    // Shares A_Pressed with Title_Nav, so the A that opened this page must be
                    // released before it counts here.
                    A_Pressed = true; //Set the A type check for this gamepad to prevent us from accidentally skipping the second page
                }
            }
        }
        void Controls_Draw()
        {
            // If VO.Name matches none of these, only the A button and its label are drawn.
            if (VO.Name == "Lure_Left Trigger") spriteBatch.Draw(image_lure_left_trigger, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Lure_Right Trigger") spriteBatch.Draw(image_lure_right_trigger, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Lure_Left Bumper") spriteBatch.Draw(image_lure_left_bumper, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Lure_Right Bumper") spriteBatch.Draw(image_lure_right_bumper, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Scare_A") spriteBatch.Draw(image_scare_a, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Scare_B") spriteBatch.Draw(image_scare_b, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Scare_X") spriteBatch.Draw(image_scare_x, Vector2.Zero, Color.White); //Draws our help image
            else if (VO.Name == "Scare_Y") spriteBatch.Draw(image_scare_y, Vector2.Zero, Color.White); //Draws our help image
               
            spriteBatch.Draw(image_control_a, new Vector2(1152 - image_control_a.Width / 2, 648 - image_control_a.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0); //Draws our A button controller icon
            spriteBatch.DrawString(Font, "Next", new Vector2(1152 - image_control_a.Width - 5 - Font.MeasureString("Next").X, 648 - image_control_a.Height / 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //the text which describes the A button
        }

        /// <summary>
        /// Called from FadeScreen each time the gallery is entered, so it always opens on the
        /// middle cover.
        /// </summary>
        void MIROVIA_Init()
        {
            // 45 / 2 = 22 by integer division, the 23rd of 45 covers.
            MIROVIA.Image = (image_covers.Length/2); //Set the default image to be the middle image
            // 1152 / 45 = 25 by integer division, giving each thumbnail a 25 px slot starting at x
            // 64, so the strip ends at 1189.
            MIROVIA.Width = 1152 / image_covers.Length; //Set how much space is available for each slide
            MIROVIA.Scale = MIROVIA.Width / 1280; //Compute the scale of each slide
        }

        void MIROVIA_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false; //Reset the Back button check for this gamepad
            if (Control.Buttons.A == ButtonState.Released) MIROVIA.A_Pressed = false; //Resets the A button check for this gamepad            
            if (Control.Buttons.B == ButtonState.Released) MIROVIA.B_Pressed = false; //Resets the B button check for this gamepad            

            // Move_Duration must land exactly on 0 for the image index to change, so Duration_Max
            // has to be a whole multiple of both Speed_Dpad and Speed_LS.
            if (MIROVIA.Move_Duration > 0)
            {
                MIROVIA.Move_Duration -= Math.Abs(MIROVIA.Move_Speed); //If we are currently flipping through the images, then countdown to movement being finished
                MIROVIA.Move_Amount += MIROVIA.Move_Speed; //Proceed with animating our movement

                if (MIROVIA.Move_Duration == 0) //WHen we are done moving to the next image, then we need to figure what the new image is
                {
                    // A negative speed comes from a right press and moves to the next cover; a
                    // positive speed comes from left and moves to the previous one. Both wrap
                    // between 0 and 44.
                    if (MIROVIA.Move_Speed < 0) //If we were moving down through the image list, then adjust the current image accordingly and wrap around if need be
                    {
                        MIROVIA.Image++;
                        if (MIROVIA.Image > image_covers.Length - 1) MIROVIA.Image = 0;
                    }
                    else //If we were moving up through the image list, then adjust the current image accordingly and wrap around if need be
                    {
                        MIROVIA.Image--;
                        if (MIROVIA.Image < 0) MIROVIA.Image = image_covers.Length - 1; 
                    }
                    // Image has just changed, so resetting the offset to 0 draws the row around
                    // the new centre with no jump.
                    MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images
                }                
            }
            else MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images

            // D-pad moves are checked before the stick. A move starts only when no zoom is showing
            // (Zoom_Timer 0) and no move is under way, which takes the place of a repeat latch:
            // holding a direction starts the next move as soon as the last one ends.
            if (Control.DPad.Left == ButtonState.Pressed) //If dpad left is pressed, move left
            {
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0) //Can't move while we are zoomed or moving
                {
                    MIROVIA.Move_Duration = MIROVIA.Duration_Max; //Trigger the move cycle
                    MIROVIA.Move_Speed = MIROVIA.Speed_Dpad; //Set the speed of our movement to dpad fast
                    MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images
                    MySoundBank.PlayCue("nav"); //Play the nav sound                
                }
            }

            else if (Control.DPad.Right == ButtonState.Pressed) //If dpad right is pressed, move right
            {
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0) //Can't move while we are zoomed or moving
                {
                    MIROVIA.Move_Duration = MIROVIA.Duration_Max; //Trigger the move cycle
                    MIROVIA.Move_Speed = -MIROVIA.Speed_Dpad; //Set the speed of our movement to dpad fast
                    MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images
                    MySoundBank.PlayCue("nav"); //Play the nav sound                
                }
            }

            else if (Control.ThumbSticks.Left.X != 0) //If left stick is pressed left or right, move accordingly
            {
                // Any non-zero X after the dead zone starts a move at Speed_LS, whatever the
                // deflection.
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0) //Can't move while we are zoomed or moving
                {
                    if (Control.ThumbSticks.Left.X < 0)
                    {
                        MIROVIA.Move_Duration = MIROVIA.Duration_Max; //Trigger the move cycle
                        MIROVIA.Move_Speed = MIROVIA.Speed_LS; //Set the speed of our movement to stick speed
                        MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images
                        MySoundBank.PlayCue("nav"); //Play the nav sound                
                    }
                    if (Control.ThumbSticks.Left.X > 0) //If stick is pressed right, move right
                    {
                        MIROVIA.Move_Duration = MIROVIA.Duration_Max; //Trigger the move cycle
                        MIROVIA.Move_Speed = -MIROVIA.Speed_LS; //Set the speed of our movement to stick speed
                        MIROVIA.Move_Amount = 0; //Sets to 0 to tell the code that we are no longer moving through images
                        MySoundBank.PlayCue("nav"); //Play the nav sound 
                    }
                }
            }

            else if (Control.Buttons.Back == ButtonState.Pressed) //Back was pressed
            {
                // Back first closes a zoom. Leaving needs Zoom_Timer to be 0, so Back during the
                // zoom-out animation only plays the click.
                if (Back_Pressed == false)
                {
                    if (MIROVIA.Move_Duration == 0 && MIROVIA.Is_Zoomed == true) MIROVIA.Is_Zoomed = false; //If we are not in the process of moving and we are currently zoomed, then turn off the zoom
                    else if (MIROVIA.Zoom_Timer == 0) FadeTo(state.Title); //Takes us back to the title screen
                    MySoundBank.PlayCue("click"); //Play the menu click sound                

                    Back_Pressed = true;
                }
            }
            
            else if (Control.Buttons.A == ButtonState.Pressed) //A button is pressed to zoom
            {
                // Zoom toggles only between moves. Zoom_Timer restarts at 0 when zooming in, so
                // the zoom always animates from the row size.
                if (MIROVIA.Move_Duration == 0 && MIROVIA.A_Pressed == false) //If we are not in the process of moving, then toggle the zoom
                {
                    if (MIROVIA.Is_Zoomed == false)
                    {
                        MIROVIA.Is_Zoomed = true;
                        MIROVIA.Zoom_Timer = 0;
                    }
                    else MIROVIA.Is_Zoomed = false; //Turn off zoom
                    MySoundBank.PlayCue("click"); //Play the menu click sound                

                    MIROVIA.A_Pressed = true; //Sets to true and will remain true until the button is released, which locks the system from continually zooming in and out while the button is held
                }
            }

            else if (Control.Buttons.B == ButtonState.Pressed) //B was pressed
            {
                // Same rule as Back, with its own latch.
                if (MIROVIA.B_Pressed == false)
                {
                    if (MIROVIA.Move_Duration == 0 && MIROVIA.Is_Zoomed == true) MIROVIA.Is_Zoomed = false; //If we are not in the process of moving and we are currently zoomed, then turn off the zoom
                    else if (MIROVIA.Zoom_Timer == 0) FadeTo(state.Title); //Takes us back to the title screen
                    MySoundBank.PlayCue("click"); //Play the menu click sound                

                    MIROVIA.B_Pressed = true;
                }
            }

            // Zoom_Timer moves one step per update toward Zoom_Timer_Max or toward 0, and the
            // zoomed cover is drawn while it is above 0.
            if (MIROVIA.Is_Zoomed == true) //If the MIROVIA is set to zoom, then we need to fade the background too
            {
                if (MIROVIA.Zoom_Timer < MIROVIA.Zoom_Timer_Max) MIROVIA.Zoom_Timer++; //Increments up to the max amount
            }
            else //If MIROVIA is set to unzoom, then we need to fade the backgrounds too
            {
                if (MIROVIA.Zoom_Timer > 0) MIROVIA.Zoom_Timer--; //Decrements down to 0
            }
        }

        void MIROVIA_Draw()
        {
            // y is the centre line of the cover row; cover_arrow_y is the centre line of the
            // thumbnail strip.
            int y = 300;
            int cover_arrow_y = 154;
            int a;

            spriteBatch.Draw(image_mirovia_back, Vector2.Zero, Color.White); //Draws our background
            spriteBatch.Draw(image_mirovia_coin, new Vector2(1280 / 2, 467), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_mirovia_coin.Width / 2, image_mirovia_coin.Height / 2), 1, SpriteEffects.None, 0); //Draws our spinning coin image
            spriteBatch.Draw(image_mirovia_logo, new Vector2(1280 / 2, 467), null, Color.White, 0, new Vector2(image_mirovia_logo.Width / 2, image_mirovia_logo.Height / 2), 1, SpriteEffects.None, 0); //Draws our logo
            
            spriteBatch.Draw(image_mirovia_bar, new Vector2(1280 / 2 - image_mirovia_bar.Width / 2, 72), Color.White); //Draws our bar behind the title
            spriteBatch.DrawString(Font, Titles[MIROVIA.Image], new Vector2(1280 / 2, 72 + image_mirovia_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString(Titles[MIROVIA.Image]).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draws the title of the current cover

            // Cover a is centred at 640 + (a - Image) * Duration_Max + Move_Amount, so covers sit
            // Duration_Max px apart and one finished move shifts the row by exactly one slot. At
            // rest a cover's scale is 0.25 minus 0.0001 times its distance from x 640, so a cover
            // 500 px away is drawn at 0.2.
            for (a = 0; a < image_covers.Length; a++) //Draws every picture from our MIROVIA.  Initialized by calling MIROVIA_Init when we fade into the MIROVIA screen
            {
                // t = Move_Duration / Duration_Max is 1 when a move starts and falls toward 0. The
                // current cover goes from the centre size 0.3 down to its resting scale, and the
                // cover it moves toward goes from its resting scale up to 0.3.
                if (MIROVIA.Move_Duration > 0) //If we are moving, the slide scales while we are moving
                {
                    //Scale the center image UP to full size during going from big to small
                    if (a == MIROVIA.Image) spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.25f - 0.0001f * Math.Abs(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), 0.3f, (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);

                    //Scale the down image into being big while it is moving towards its target position
                    else if (MIROVIA.Move_Amount < 0 && a == MIROVIA.Image + 1) spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0); 
                    else if (MIROVIA.Move_Amount > 0 && a == MIROVIA.Image - 1) spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0); 

                    //images that are not actively moving are displayed normally
                    else spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), 0.25f - 0.0001f * Math.Abs(1280/2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), SpriteEffects.None, 0);
                }
                else //When there is no movement, every image is drawn at its resting scale
                {
                    spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), 0.25f - 0.0001f * Math.Abs(1280/2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), SpriteEffects.None, 0);
                }                
            }            

            // Drawn after the loop, so the 0.3 centre cover lies over its smaller copy from the
            // loop.
            if (MIROVIA.Move_Duration == 0) spriteBatch.Draw(image_covers[MIROVIA.Image], new Vector2(1280 / 2, y), null, Color.White, 0, new Vector2(image_covers[MIROVIA.Image].Width / 2, image_covers[MIROVIA.Image].Height / 2), 0.3f, SpriteEffects.None, 0); //Draws our current cover image in the center of our display after all movement animation has finished
            else //Else draw the new image as we fade and expand it as it gets into position
            {
                // The incoming cover is drawn again on top so it lies over its neighbours while it
                // grows; its index wraps the same way as in MIROVIA_Nav.
                if (MIROVIA.Move_Speed < 0) a = MIROVIA.Image + 1;
                else a = MIROVIA.Image - 1;

                if (a < 0) a = image_covers.Length - 1;
                if (a > image_covers.Length - 1) a = 0;

                spriteBatch.Draw(image_covers[a], new Vector2(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(1280 / 2 + a * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 1280/2), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);
            }
            
            //Draw a small strip of all of our game covers
            for (a = 0; a < image_covers.Length; a++) 
            {
                // Thumbnails are left-aligned in their slots and vertically centred on
                // cover_arrow_y.
                spriteBatch.Draw(image_covers[a], new Vector2(64 + (a * MIROVIA.Width), cover_arrow_y), null, Color.White, 0, new Vector2(0, image_covers[a].Height/2), MIROVIA.Scale, SpriteEffects.None, 0);
            }

            // The arrow hangs below the current thumbnail: x is the slot start plus half a scaled
            // cover width, and y is the strip's centre line plus half a scaled cover height.
            spriteBatch.Draw(image_mirovia_arrow, new Vector2(64 + ((image_covers[0].Width/2 * MIROVIA.Scale) + (MIROVIA.Image * MIROVIA.Width)), cover_arrow_y + ((image_covers[0].Height/2 * MIROVIA.Scale))), null, Color.LightGreen, 0, new Vector2(image_mirovia_arrow.Width / 2, 0), 1, SpriteEffects.None, 0); //Draws our up arrow

            // Drawn after the strip and before the zoomed cover, so a zoomed cover lies over these
            // controls too.
            spriteBatch.Draw(image_mirovia_controls, new Vector2(1280 / 2, 648 - image_mirovia_controls.Height), null, Color.White, 0, new Vector2(image_mirovia_controls.Width / 2, 0), 1, SpriteEffects.None, 0); //Draws our control menu for this page
            spriteBatch.Draw(image_control_back, new Vector2(128, 648-image_control_back.Height/2), null, Color.White, 0, new Vector2(0, image_control_back.Height/2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "BACK", new Vector2(128+image_control_back.Width+5, 648-image_control_back.Height/2+2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draws the text for the back button

            //If we are in zoom mode, then we need to draw our zoomed image on top of the list and fade it as well
            if (MIROVIA.Zoom_Timer > 0) spriteBatch.Draw(image_covers[MIROVIA.Image], Vector2.Lerp(new Vector2(1280 / 2, y), new Vector2(1280 / 2, 360), MIROVIA.Zoom_Timer / MIROVIA.Zoom_Timer_Max), null, Color.White, 0, new Vector2(image_covers[MIROVIA.Image].Width / 2, image_covers[MIROVIA.Image].Height / 2), MathHelper.Lerp(0.3f, 1f, MIROVIA.Zoom_Timer / MIROVIA.Zoom_Timer_Max), SpriteEffects.None, 0); //Draws our current cover image in the center of our display
        }

        Texture2D image_contrast;
        Texture2D image_owned;
        void Play_Nav()
        {
            // Only the primary pad controls play.
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            // Checked on every idle update, so the message returns after each dismissal until the
            // pad is reconnected.
            if (Control.IsConnected == false)
            {
                Error_Call((PlayerIndex)Primary_Pad, "GAMEPAD " + (Primary_Pad + 1).ToString() + " DISCONNECTED", "Your Xbox 360 Gamepad has become disconnected!", new List<string> { "Ok" }, MessageBoxIcon.Alert);
            }

            // Start during play pauses the game and starts the pause video from the beginning; the
            // latch stops the same press from unpausing.
            if (Pause == false)
            {
                 if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false; //Reset the Start type check for this gamepad
                    
                 if (Control.Buttons.Start == ButtonState.Pressed) //Player pressed start to pause the game
                 {
                     if (Start_Pressed == false)
                     {
                         Pause_Game(); //Pauses the game to show a pause menu
                         MySoundBank.PlayCue("click"); //Play the menu click sound
                         player.Play(video); //Plays our video
                         Start_Pressed = true; //Stops multiple presses of start from passing through
                     }
                 }
             }
             else
             {
                if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false; //Reset the Start type check for this gamepad
                if (Control.Buttons.B == ButtonState.Released) B_Pressed = false; //Reset the B type check for this gamepad
                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false; //Reset the A type check for this gamepad

                // Both latches must be clear, so neither the Start that paused nor a B held from
                // play unpauses at once.
                if (Control.Buttons.Start == ButtonState.Pressed || Control.Buttons.B == ButtonState.Pressed) //Player pressed start or B to unpause the game
                {
                    if (Start_Pressed == false && B_Pressed == false)
                    {
                        UnPause_Game(); //Unpauses the game and returns to play
                        MySoundBank.PlayCue("click"); //Play the menu click sound
                        Start_Pressed = true; //Stops multiple presses of start from passing through
                        B_Pressed = true; //Stops multiple presses of B from passing through
                    }
                }

                else if (Control.Buttons.A == ButtonState.Pressed) //Player pressed A to toggle the video volume
                {
                    if (A_Pressed == false)
                    {
                        // Each press flips the pause video's volume between 0 and 1.
                        if (player.Volume == 1) player.Volume = 0;
                        else player.Volume = 1;

                        MySoundBank.PlayCue("click"); //Play the menu click sound
                        A_Pressed = true; //Stops multiple presses of A from passing through
                    }
                }

                // Cycles through 0 to 30. Play_Draw shows "PAUSE" while it is below 15, so the
                // word is on for 15 of every 31 updates.
                Pause_Counter++; //Passes every time we pass through this loop to keep track of how to flash the "Pause" message on the screen
                if (Pause_Counter > 30) Pause_Counter = 0; //Reset to 0 so we can count through our animation again
             }
            
             // Read again after the pause handling: the update that pauses skips gameplay, and the
             // update that unpauses runs it at once.
             if (Pause == false)
             {
                 // Latches clear only on release, so each button or trigger acts once per press. A
                 // trigger counts as released only at exactly 0.
                 if (Control.Buttons.LeftShoulder == ButtonState.Released) LB_Pressed = false; //Reset the left bumper type check for this gamepad so that we must release it before using it again
                 if (Control.Buttons.RightShoulder == ButtonState.Released) RB_Pressed = false; //Reset the right bumper type check for this gamepad so that we must release it before using it again
                 if (Control.Triggers.Left == 0) LT_Pressed = false; //Reset the left trigger type check for this gamepad so that we must release it before using it again
                 if (Control.Triggers.Right == 0) RT_Pressed = false; //Reset the right trigger type check for this gamepad so that we must release it before using it again
                 if (Control.Buttons.A == ButtonState.Released) A_Pressed = false; //Reset the A type check for this gamepad
                 if (Control.Buttons.B == ButtonState.Released) B_Pressed = false; //Reset the B type check for this gamepad
                 if (Control.Buttons.X == ButtonState.Released) X_Pressed = false; //Reset the X type check for this gamepad
                 if (Control.Buttons.Y == ButtonState.Released) Y_Pressed = false; //Reset the Y type check for this gamepad

                 if (Control.Buttons.LeftShoulder == ButtonState.Pressed) //Player pressed left bumper to show a wandering girl
                 {
                     // Each press picks a new girl and restarts her at the screen centre, even the
                     // press that hides her. The other overlays and the whisper are cleared first.
                     if (LB_Pressed == false)
                     {

                         // Stopped and replaced with a fresh whisper cue that is not played,
                         // because a stopped cue cannot restart.
                         VO.Stop(AudioStopOptions.Immediate);
                         VO = MySoundBank.GetCue("whisper");

                         Show_Contrast = false; //Turn off contrast
                         Show_Scare = false; //Erase any scare
                         Show_Girl = !Show_Girl; //Switch Show_Girl from on to off or off to on
                         Girl = MyMath.GetRandomInteger(0, image_girl.Length - 1);
                         Girl_Position = new Vector2(1280 / 2, 720 / 2);
                         // The target keeps the whole sprite on screen: x runs from half the
                         // sprite's width to 1280 minus half its width, and y likewise against
                         // 720.
                         Girl_Target_Position = new Vector2(MyMath.GetRandomInteger(image_girl[Girl].Width / 2, 1280 - image_girl[Girl].Width / 2), MyMath.GetRandomInteger(image_girl[Girl].Height / 2, 720 - image_girl[Girl].Height / 2));
                         LB_Pressed = true; //Locks the system so that you have to release the bumper before you can use it again
                     }
                 }

                 else if (Control.Buttons.RightShoulder == ButtonState.Pressed) //Player pressed right bumper to turn on contrast
                 {
                     // Toggles the pink meter and restarts it at 10 bars, rising.
                     if (RB_Pressed == false)
                     {
                         VO.Stop(AudioStopOptions.Immediate);
                         VO = MySoundBank.GetCue("whisper");

                         Show_Girl = false; //Erase the girl
                         Show_Scare = false; //Erase any scare
                         Show_Contrast = !Show_Contrast; //Switch Show_Contrast from on to off or off to on
                         Contrast_Num = 10; //Start the contrast setting over at 10 so that we get a full calculation on the meter
                         Contrast_Delay = 0;
                         Contrast_Up = true;
                         RB_Pressed = true; //Locks the system so that you have to release the bumper before you can use it again
                     }
                 }

                 else if (Control.Triggers.Left > 0) //Player pressed left trigger to play or pause the whisper
                 {
                     // Full game only, and any trigger pressure above 0 counts. The other overlays
                     // are cleared on every update the trigger is held, whether latched or not.
                     if (Guide.IsTrialMode == false)
                     {
                         Show_Girl = false;
                         Show_Contrast = false;
                         Show_Scare = false;
                         if (LT_Pressed == false)
                         {
                             // A three-way toggle on one trigger: when nothing is playing a fresh
                             // whisper starts, a paused whisper resumes, and a playing one pauses.
                             if (VO.IsPlaying == false) //If not whispering, then play the whisper
                             {
                                 VO = MySoundBank.GetCue("whisper");

                                 VO.Play();
                             }
                             else if (VO.IsPaused) VO.Resume(); //Else if paused, then resume
                             else if (VO.IsPlaying) VO.Pause(); //Else if whispering, then pause

                             LT_Pressed = true; //Locks the trigger so we have to release it before we can use it again
                         }
                     }
                 }

                 else if (Control.Triggers.Right > 0) //Player pressed right trigger to play a beep
                 {
                     // Full game only. The beep is a one-shot cue played straight from the sound
                     // bank, so it needs no stored Cue.
                     if (Guide.IsTrialMode == false)
                     {
                         if (RT_Pressed == false)
                         {
                             Show_Girl = false;
                             Show_Contrast = false;
                             Show_Scare = false;
                             VO.Stop(AudioStopOptions.Immediate);
                             VO = MySoundBank.GetCue("whisper");
                             Show_Scare = false; //Turn off our scare
                             MySoundBank.PlayCue("beep");
                             RT_Pressed = true; //Locks the trigger so we have to release it before we can use it again
                         }
                     }
                 }

                 else if (Control.Buttons.A == ButtonState.Pressed) //Player pressed A for a normal scare
                 {
                     // Available in trial mode. A new scare always restarts at stage 0 with the
                     // timer at 0, even if a scare was already running.
                     if (A_Pressed == false)
                     {
                         VO.Stop(AudioStopOptions.Immediate);
                         VO = MySoundBank.GetCue("whisper");

                         Show_Girl = false; //Erase any sim
                         Show_Contrast = false; //Erase contrast
                         Show_Scare = false; //Make sure we turn on a new scare and not just re-activate an old one
                         Scare_Type = scare_type.Normal;
                         Show_Scare = true; //Show a scare
                         Scare_Timer = 0;
                         Scare_Stage = 0; //Fade in
                         // Takes the image index from MyMath.GetRandomInteger(1, 6); the fart
                         // scare uses 0 instead.
                         Scare = MyMath.GetRandomInteger(1, 6);
                         A_Pressed = true;
                     }
                 }

                 else if (Control.Buttons.B == ButtonState.Pressed) //Player pressed B for an owned scare
                 {
                     // Full game only.
                     if (Guide.IsTrialMode == false)
                     {
                         if (B_Pressed == false)
                         {
                             VO.Stop(AudioStopOptions.Immediate);
                             VO = MySoundBank.GetCue("whisper");
                             Show_Girl = false; //Erase any sim
                             Show_Contrast = false; //Erase contrast
                             Scare_Type = scare_type.Owned;
                             Show_Scare = true; //Show a scare
                             Scare_Timer = 0;
                             Scare_Stage = 0; //Fade in
                             Scare = MyMath.GetRandomInteger(1, 6);
                             B_Pressed = true;
                         }
                     }
                 }
                 else if (Control.Buttons.X == ButtonState.Pressed) //Player pressed X for a double scare
                 {
                     // Full game only.
                     if (Guide.IsTrialMode == false)
                     {
                         if (X_Pressed == false)
                         {
                             VO.Stop(AudioStopOptions.Immediate);
                             VO = MySoundBank.GetCue("whisper");
                             Show_Girl = false; //Erase any sim
                             Show_Contrast = false; //Erase contrast
                             Scare_Type = scare_type.Double;
                             Show_Scare = true; //Show a scare
                             Scare_Timer = 0;
                             Scare_Stage = 0; //Fade in
                             Scare = MyMath.GetRandomInteger(1, 6);
                             X_Pressed = true;
                         }
                     }
                 }
                 else if (Control.Buttons.Y == ButtonState.Pressed) //Player pressed Y for a fart scare
                 {
                     // Available in trial mode; always uses image 0.
                     if (Y_Pressed == false)
                     {
                         VO.Stop(AudioStopOptions.Immediate);
                         VO = MySoundBank.GetCue("whisper");
                         Show_Girl = false; //Erase any sim
                         Show_Contrast = false; //Erase contrast
                         Scare_Type = scare_type.Fart;
                         Show_Scare = true; //Show a scare
                         Scare_Timer = 0;
                         Scare_Stage = 0; //Fade in
                         Scare = 0;
                         Y_Pressed = true;
                     }
                 }

                 if (Show_Girl)
                 {
                     Girl_Position += MyMath.PointTo(Girl_Position, Girl_Target_Position);
                     // A new target is picked once the girl is within 1 px of the old one, so she
                     // keeps wandering.
                     if (Vector2.Distance(Girl_Position, Girl_Target_Position) <= 1) Girl_Target_Position = new Vector2(MyMath.GetRandomInteger(image_girl[Girl].Width / 2, 1280 - image_girl[Girl].Width / 2), MyMath.GetRandomInteger(image_girl[Girl].Height / 2, 720 - image_girl[Girl].Height / 2));
                 }

                 if (Show_Contrast)
                 {
                     Contrast_Delay++;
                     // The meter changes by one bar every 30 updates, rising to 20, then falling
                     // to 0 and rising again. Each end value is held for two steps because the
                     // overshoot to 21 or -1 is clamped back.
                     if (Contrast_Delay == 30)
                     {
                         Contrast_Delay = 0;
                         if (Contrast_Up)
                         {
                             Contrast_Num++;
                             if (Contrast_Num == 21)
                             {
                                 Contrast_Num = 20;
                                 Contrast_Up = false;
                             }
                         }
                         else
                         {
                             Contrast_Num--;
                             if (Contrast_Num == -1)
                             {
                                 Contrast_Num = 0;
                                 Contrast_Up = true;
                             }
                         }
                     }
                 }

                 if (Show_Scare)
                 {
                     // Stage lengths in updates: stage 0 lasts 5, 1 lasts 30, 2 lasts 10, 3 lasts
                     // 7200, 4 lasts 5, and 5 lasts 30. The timer goes back to 0 at each stage
                     // change.
                     if (Scare_Stage == 0) //Fade in and out
                     {
                         Scare_Timer++;
                         if (Scare_Timer == 5)
                         {
                             Scare_Timer = 0;
                             Scare_Stage = 1; //Stay up
                             // The sound fires at the moment the image reaches full size.
                             if (Scare_Type == scare_type.Fart) MySoundBank.PlayCue("fart");
                             else MySoundBank.PlayCue("scare");
                         }
                     }
                     else if (Scare_Stage == 1) //Wait a half second
                     {
                         if (Scare_Timer < 30)
                         {
                             Scare_Timer++;
                             // At 60 updates a second this is half a second. Normal ends here.
                             // Fart matches no branch, so it holds its still image until another
                             // input clears it.
                             if (Scare_Timer == 30) //Show a half second pause after the scare image is complete and then exit out
                             {
                                 if (Scare_Type == scare_type.Normal) Show_Scare = false; //Switch Show_Scare from on to off to end the scare
                                 else if (Scare_Type == scare_type.Owned)
                                 {
                                     Scare_Timer = 0;
                                     Scare_Stage = 2;
                                 }
                                 else if (Scare_Type == scare_type.Double)
                                 {
                                     Scare_Timer = 0;
                                     Scare_Stage = 3;
                                 }
                             }
                         }
                     }
                     else if (Scare_Stage == 2)
                     {
                         // After 10 updates, Owned stays on stage 2 with the stamp at full size
                         // until another input clears it.
                         if (Scare_Timer < 10)
                         {
                             Scare_Timer++;
                             if (Scare_Timer == 10)
                             {
                             }
                         }
                     }

                     // 30 * 60 * 4 = 7200 updates, two minutes at 60 updates a second, during
                     // which nothing is drawn. These are separate ifs, so the update that enters
                     // the next stage also counts its first step.
                     if (Scare_Stage == 3) {Scare_Timer++; if (Scare_Timer == (30*60*4)) {Scare_Timer = 0; Scare_Stage = 4;}}
                     if (Scare_Stage == 4) {Scare_Timer++; if (Scare_Timer == 5) {Scare_Timer = 0; Scare_Stage = 5; MySoundBank.PlayCue("scare");}}
                     else if (Scare_Stage == 5) {Scare_Timer++; if (Scare_Timer == 30) Show_Scare = false;}
                 }
            }
            
            //Go back to the main menu/select screen when back is pressed
            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false; //Resets the Back button check for this gamepad
            if (Control.Buttons.Back == ButtonState.Pressed) //Player pressed back to leave the game
            {
                if (Back_Pressed == false)
                {
                    // Also reached while paused. Error_Show keys on the "WARNING" title and treats
                    // button index 1, "Return To Title Screen", as quitting.
                    Error_Call((PlayerIndex)Primary_Pad, "WARNING", "QUIT GAME?", new List<string> { "Keep Playing", "Return To Title Screen" }, MessageBoxIcon.Warning); //Asks what we are wanting to do with this gamepad

                    MySoundBank.PlayCue("click"); //Play the menu click sound
                    Back_Pressed = true; //Stops multiple presses of back from passing through and turning off the main menu and the game simultaneously
                }
            }
        }
        void Play_Draw()
        {
            // Gameplay overlays are hidden while paused.
            if (Pause == false)
            {
                if (Show_Girl) spriteBatch.Draw(image_girl[Girl], Girl_Position, null, Color.White, 0, new Vector2(image_girl[Girl].Width / 2, image_girl[Girl].Height / 2), 1, SpriteEffects.None, 0);

                if (Show_Contrast)
                {
                    spriteBatch.Draw(image_contrast, new Vector2(128, 648 - image_contrast.Height / 2), null, Color.White, 0, new Vector2(0, image_contrast.Height / 2), 1, SpriteEffects.None, 0); //Draws our pink icon
                    // Bars are 10 px wide at a 20 px pitch, starting 25 px to the right of the
                    // icon.
                    for (int a = 0; a < Contrast_Num; a++) spriteBatch.Draw(image_box, new Rectangle(128 + image_contrast.Width + 25 + (a * 20), 648 - image_contrast.Height, 10, image_contrast.Height), Color.Magenta); //Draws our bar
                }
                if (Show_Scare)
                {
                    if (Scare_Stage == 0) //Fade in and out
                    {
                        // Scare_Timer / 5 runs from 0 to 0.8 while this stage is drawn, so the
                        // scale grows from 0.5 to 0.9.
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), MathHelper.Lerp(0.5f, 1, Scare_Timer / 5), SpriteEffects.None, 0);
                        // A black copy at opacity 1 minus the scale darkens the image as it grows:
                        // half black at timer 0 and 0.1 at timer 4.
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.Black * MathHelper.Lerp(1, 0, MathHelper.Lerp(0.5f, 1, Scare_Timer / 5)), 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), MathHelper.Lerp(0.5f, 1, Scare_Timer / 5), SpriteEffects.None, 0);
                    }
                    else if (Scare_Stage == 1) //Shake during the pause
                    {
                        // A random offset of up to 2 px on each draw makes the shake; once the
                        // timer reaches 30 the image is drawn still.
                        if (Scare_Timer < 30) spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2) + new Vector2(MyMath.GetRandomInteger(-2, 2), MyMath.GetRandomInteger(-2, 2)), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), 1, SpriteEffects.None, 0);
                        else spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), 1, SpriteEffects.None, 0);
                    }
                    else if (Scare_Stage == 2)
                    {
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), 1, SpriteEffects.None, 0);
                        // The stamp shrinks from 4 times to full size over 10 updates; at timer 5
                        // its scale is 2.5.
                        spriteBatch.Draw(image_owned, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_owned.Width / 2, image_owned.Height / 2), MathHelper.Lerp(4, 1, Scare_Timer / 10), SpriteEffects.None, 0);
                    }

                    else if (Scare_Stage == 4)
                    {
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), MathHelper.Lerp(0.5f, 1, Scare_Timer / 5), SpriteEffects.None, 0);
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2), null, Color.Black * MathHelper.Lerp(1, 0, MathHelper.Lerp(0.5f, 1, Scare_Timer / 5)), 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), MathHelper.Lerp(0.5f, 1, Scare_Timer / 5), SpriteEffects.None, 0);
                    }
                    else if (Scare_Stage == 5) //Shake during the pause
                    {
                        spriteBatch.Draw(image_scare[Scare], new Vector2(1280 / 2, 720 / 2) + new Vector2(MyMath.GetRandomInteger(-2, 2), MyMath.GetRandomInteger(-2, 2)), null, Color.White, 0, new Vector2(image_scare[Scare].Width / 2, image_scare[Scare].Height / 2), 1, SpriteEffects.None, 0);
                    }
                }
            }
            else
            {
                // A pause caused by the guide draws nothing here, leaving a black screen behind
                // the guide.
                if (Guide_Paused == false) //Only show the pause menu and video when the player paused the game, not the guide
                {
                    // Once the player is stopped, the last texture taken is reused.
                    if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
                    if (videoTexture != null) spriteBatch.Draw(videoTexture, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1, SpriteEffects.None, 0);
                    
                    // The pause controls are laid out along the video's bottom edge: the bar,
                    // "PAUSE" and both button labels are centred on y = 360 + video height / 2.
                    spriteBatch.Draw(image_mirovia_bar, new Vector2(1280 / 2 - image_mirovia_bar.Width / 2, 720 / 2 + videoTexture.Height / 2 - image_mirovia_bar.Height / 2), Color.White);
                    if (Pause_Counter < 15) spriteBatch.DrawString(Font, "PAUSE", new Vector2(1280 / 2 - Font.MeasureString("PAUSE").X / 2, 720 / 2 + videoTexture.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0); //Flashes our pause message
                    spriteBatch.Draw(image_control_b, new Vector2(1152 - image_control_b.Width, 720 / 2 + videoTexture.Height / 2 - image_control_b.Height / 2), Color.White); //Draws our resume icon for the controls
                    spriteBatch.DrawString(Font, "RETURN TO GAME", new Vector2(1152 - image_control_b.Width - 5 - Font.MeasureString("RETURN TO GAME").X, 720 / 2 + videoTexture.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0); //Draws the resume text
                    
                    spriteBatch.Draw(image_control_back, new Vector2(128, 720 / 2 + videoTexture.Height / 2 - image_control_back.Height / 2), Color.White); //Draws our back icon for the controls
                    spriteBatch.DrawString(Font, "QUIT GAME", new Vector2(128 + image_control_back.Width + 5, 720 / 2 + videoTexture.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0); //Draws the quit text

                    spriteBatch.Draw(image_video_title, new Vector2(1280 / 2, 720 / 2 - videoTexture.Height/2), null, Color.White, 0, new Vector2(image_video_title.Width / 2, image_video_title.Height / 2), 1, SpriteEffects.None, 0);

                    // The A icon and the volume symbol sit on the video's top-left corner.
                    spriteBatch.Draw(image_control_a, new Vector2(1280 / 2 - videoTexture.Width / 2, 720 / 2 - videoTexture.Height / 2), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                    if (player.Volume == 0) spriteBatch.Draw(image_volume0, new Vector2(1280 / 2 - videoTexture.Width / 2 + image_control_a.Width / 2 + 5, 720 / 2 - videoTexture.Height / 2), null, Color.White, 0, new Vector2(0, image_volume0.Height / 2), 1, SpriteEffects.None, 0);
                    else spriteBatch.Draw(image_volume1, new Vector2(1280 / 2 - videoTexture.Width / 2 + image_control_a.Width / 2 + 5, 720 / 2 - videoTexture.Height / 2), null, Color.White, 0, new Vector2(0, image_volume1.Height / 2), 1, SpriteEffects.None, 0);
                }
            }
        }

        /// <summary>
        /// Display and Scale are cached from Highscore.Score, so this must run whenever the scores
        /// change; Load_Set and the fade into Highscores both call it.
        /// </summary>
        void Highscores_Init() //Builds the score text and the name scale of each highscore row
        {
            for (int a = 0; a < Highscore.Score.Length; a++)
            {
                Highscore.Display[a] = Highscore.Score[a].Score1.ToString(); //The score text for this row
                Highscore.Scale[a] = 0.75f; //Draw the name at the same size as the rest of the row
                // A name wider than 400 px at scale 0.75 is scaled to exactly 400 px. For example,
                // a name measuring 640 px would be 480 px at 0.75, so it is drawn at 400 / 640 =
                // 0.625.
                if (Font.MeasureString(Highscore.Score[a].Name).X * 0.75f > 400) Highscore.Scale[a] = 400 / Font.MeasureString(Highscore.Score[a].Name).X; //Shrink a long name so it fits left of the score column
            }
        }

        void Highscores_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false; //Reset the Back button check for this gamepad
            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false; //Reset the B type check for this gamepad

            if (SaveGameRequested == 0)
            {
                // && binds tighter than ||, so each button is checked against its own latch.
                if (Control.Buttons.Back == ButtonState.Pressed && Back_Pressed == false || Control.Buttons.B == ButtonState.Pressed && B_Pressed == false) //Player pressed back
                {
                    FadeTo(state.Title); //Go back to the title screen
                    MySoundBank.PlayCue("click"); //Play the menu click sound
                    Back_Pressed = true; //Stops multiple presses of back from passing through and turning off the main menu and the game simultaneously
                    B_Pressed = true; //Stops multiple presses of back from passing through and turning off the main menu and the game simultaneously
                }
            }
        }

        void Highscores_Draw()
        {
            // Column anchors: names end at x 540, scores are centred on 640, and Score2 starts at
            // 740. Rows are 42 px apart, starting at y 255.
            spriteBatch.DrawString(Font, "NAME", new Vector2(540, 213), new Color(128, 0, 0), 0, new Vector2(Font.MeasureString("NAME").X, Font.MeasureString("0").Y / 2), 0.6f, SpriteEffects.None, 0); //Draw the static name title
            spriteBatch.DrawString(Font, "SCORE", new Vector2(640, 213), new Color(128, 0, 0), 0, new Vector2(Font.MeasureString("SCORE").X / 2, Font.MeasureString("0").Y / 2), 0.6f, SpriteEffects.None, 0); //Draw the static score title
            spriteBatch.DrawString(Font, "CHAIN", new Vector2(740, 213), new Color(128, 0, 0), 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.6f, SpriteEffects.None, 0); //Draw the static chain title

            for (int a = 0; a < Highscore.Score.Length; a++)
            {
                // The origin's X is the name's full width, so names are right-aligned against x
                // 540.
                spriteBatch.DrawString(Font, Highscore.Score[a].Name, new Vector2(540, a * 42 + 255), Color.White, 0, new Vector2(Font.MeasureString(Highscore.Score[a].Name).X, Font.MeasureString("0").Y / 2), Highscore.Scale[a], SpriteEffects.None, 0); //Draw the name
                spriteBatch.DrawString(Font, Highscore.Display[a], new Vector2(640, a * 42 + 255), Color.White, 0, new Vector2(Font.MeasureString(Highscore.Display[a]).X / 2, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draw the low score
                spriteBatch.DrawString(Font, Highscore.Score[a].Score2.ToString(), new Vector2(740, a * 42 + 255), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draw the chain
            }

            if (SaveGameRequested == 0)
            {
                spriteBatch.Draw(image_control_back, new Vector2(1152 - image_control_back.Width, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0); //Draws our Back button controller icon
                spriteBatch.DrawString(Font, "BACK", new Vector2(1152 - image_control_back.Width - 5 - Font.MeasureString("BACK").X*0.75f, 648 - image_control_back.Height / 2 + 2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); //Draws our menu text
            }
        }

        /// <summary>
        /// Meant to be called on repeated updates, as a small state machine. A score above the
        /// lowest entry opens the keyboard once, the result is inserted and sorted, and the next
        /// call after that requests a save and fades to Highscores. A score that does not qualify
        /// fades straight to the title.
        /// </summary>
        void Highscores_Name_Entry()
        {
            // New is worked out again only when no keyboard request is pending; Entered keeps the
            // same score from opening the keyboard twice.
            if (Highscore.Keyboard_Result == null)
            {
                Highscore.New = false; //Set the new score flag to off
                if (Highscore.Entered == false && Score1 > Highscore.Score[Highscore.Score.Length-1].Score1) //If this is a new highscore, then trigger the keyboard
                {
                    Highscore.Entered = true;
                    Highscore.New = true;
                }
            }

            // Reached on the first call after the entry finishes: it clears Entered and starts the
            // 30-update save countdown.
            if (Highscore.New == false && Highscore.Entered == true)
            {
                Highscore.Entered = false;
                SaveGameRequested = 30;
            }

            if (Highscore.New == true)
            {                
                if (Highscore.Keyboard_Result == null)
                {
                    try
                    {
                        // The keyboard starts with the gamertag, or with "Player n" when the pad
                        // has no profile.
                        if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null) Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", "Player " + (Primary_Pad + 1).ToString(), null, null);
                        else Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag, null, null);
                    }
                    catch
                    {
                        // The request failed, for example while the guide was already open. With
                        // Entered back to false, the next call tries again.
                        Highscore.Entered = false;
                    }
                }
                else
                {
                    if (Highscore.Keyboard_Result.IsCompleted)
                    {
                        string str = Guide.EndShowKeyboardInput(Highscore.Keyboard_Result); //Gets our keyboard result

                        // A null result, such as from a cancelled keyboard, falls back to the
                        // default name.
                        if (str == null)
                        {
                            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null) str = "Player " + (Primary_Pad + 1).ToString();
                            else str = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;
                        }

                        // Names are cut to 15 characters.
                        if (str.Length > 15) str = str.Remove(15, str.Length - 15);

                        // Only the lowest entry is replaced, and the sort then moves it into
                        // place. This relies on Highscore.Score already being in descending order.
                        if (Score1 > Highscore.Score[Highscore.Score.Length-1].Score1) //Double end check to make sure we are not just overwriting the highscores
                        {
                            Highscore.Score[Highscore.Score.Length - 1].Name = str; //Sets the name for the new highscore
                            Highscore.Score[Highscore.Score.Length-1].Score1 = Score1; //Sets the score for the new highscore
                            Highscore.Score[Highscore.Score.Length - 1].Score2 = Score2; //Sets the score for the new highscore

                            List<score> temp_Score = new List<score>();
                            for (int a = 0; a < Highscore.Score.Length; a++)
                            {
                                temp_Score.Add(Highscore.Score[a]);
                            }
                            // The list holds the same score objects, so afterwards the array
                            // points at them in the new order.
                            temp_Score.Sort(Highscore_Comparison); //Utilizes our static highscore comparison function above to sort our list of highscores for us quickly and easily

                            for (int a = 0; a < Highscore.Score.Length; a++)
                            {
                                Highscore.Score[a] = temp_Score[a];
                            }                            
                        }
                        Highscore.Keyboard_Result = null; //Set the keyboard to be ready for another entry
                    }
                }
            }

            if (Highscore.New == false || SaveGameRequested == 30)
            {
                // FadeScreen waits for SaveGameRequested to reach 0, so this fade starts only
                // after the save.
                if (SaveGameRequested == 30) FadeTo(state.Highscores);
                else FadeTo(state.Title);
            }
        }

        void Draw_Main_Menu_Short()
        {
            // The short menu places items 40 px apart from y 300, with icons at x 500 and text 30
            // px to their right.
            const int xMain = 500;
            const int xDescription = xMain + 30;
            const int yDistance = 40;
            const int y = 300;

            spriteBatch.Draw(image_control_a, new Vector2(xMain, y), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0); //Draw our A button image
            spriteBatch.DrawString(Font, "Play", new Vector2(xDescription, y), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our A button text

            spriteBatch.Draw(image_control_y, new Vector2(xMain, y + yDistance), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0); //Draw our Y button image
            spriteBatch.DrawString(Font, "AldaTia", new Vector2(xDescription, y + yDistance), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our Y button text

            // Unlock is offered only in trial mode.
            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(image_control_b, new Vector2(xMain, y + yDistance * 2), null, Color.White, 0, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1, SpriteEffects.None, 0); //Draw our B button image
                if (Music_Is_On) spriteBatch.DrawString(Font, "Music (on)", new Vector2(xDescription, y + yDistance * 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our B button text
                else spriteBatch.DrawString(Font, "Music (off)", new Vector2(xDescription, y + yDistance * 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our B button text

                spriteBatch.Draw(image_control_x, new Vector2(xMain, y + yDistance * 3), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0); //Draw our X button image
                spriteBatch.DrawString(Font, "Unlock Full Game", new Vector2(xDescription, y + yDistance * 3), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our X button text
            }
            else
            {
                spriteBatch.Draw(image_control_b, new Vector2(xMain, y + yDistance * 2), null, Color.White, 0, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1, SpriteEffects.None, 0); //Draw our B button image
                if (Music_Is_On) spriteBatch.DrawString(Font, "Music (on)", new Vector2(xDescription, y + yDistance * 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our B button text
                else spriteBatch.DrawString(Font, "Music (off)", new Vector2(xDescription, y + yDistance * 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw our B button text
            }
        }

        void Draw_Main_Menu_Long()
        {
            const int xMain = 775;
            const int yDistance = 40;
            const int y = 130;

            int maxMenuItem;

            // Full mode leaves out the last item, Unlock, matching the wrap in Title_Nav.
            if (Guide.IsTrialMode) maxMenuItem = Menu_Items.Length;
            else maxMenuItem = Menu_Items.Length - 1;

            for (int a = 0; a < maxMenuItem; a++) //Draws our menu screen if we have loaded data
            {
                if (Menu_Items[a] == "Music")
                {
                    if (Music_Is_On) spriteBatch.DrawString(Font, Menu_Items[a] + " (on)", new Vector2(xMain, a * yDistance + y), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw all of our menu items
                    else spriteBatch.DrawString(Font, Menu_Items[a] + " (off)", new Vector2(xMain, a * yDistance + y), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw all of our menu items
                }

                else
                {
                    // In trial mode, items 2, 3, 7 and 8 are drawn at half opacity and get a lock
                    // and a trial message when highlighted.
                    if (Guide.IsTrialMode && (a == 2 || a == 3 || a == 7 || a == 8)) spriteBatch.DrawString(Font, Menu_Items[a], new Vector2(xMain, a * yDistance + y), Text_Color * 0.5f, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw all of our menu items greyed out in trial mode if they are not available
                    else
                    {
                        // Play and Unlock are drawn in yellow.
                        if (a == 0 || a == 11) spriteBatch.DrawString(Font, Menu_Items[a], new Vector2(xMain, a * yDistance + y), Color.Yellow, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw all of our menu items  
                        else spriteBatch.DrawString(Font, Menu_Items[a], new Vector2(xMain, a * yDistance + y), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw all of our menu items    
                    }  
                }
                // Items are 40 px apart from y 130, so item 11 sits at y 570. The pointer sits 5
                // px left of the text and sways by up to 1 px with Pulse.
                if (a == Menu_Selection)
                {
                    if (Guide.IsTrialMode && (a == 2 || a == 3 || a == 7 || a == 8))
                    {
                        spriteBatch.Draw(image_lock, new Vector2(xMain - image_lock.Width - 5, a * yDistance + y - image_lock.Height / 2), Color.White);
                        spriteBatch.Draw(image_mirovia_bar, new Vector2(1280 / 2, 648 - image_mirovia_bar.Height / 2), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1, SpriteEffects.None, 0); //Draws our bar behind the trial message
                        spriteBatch.DrawString(Font, "NOT AVAILABLE IN TRIAL (CLICK FOR INFO)", new Vector2(1280 / 2, 648 - image_mirovia_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString("NOT AVAILABLE IN TRIAL (CLICK FOR INFO)").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0); //Draw the trial message for the highlighted menu item
                    }
                    else spriteBatch.Draw(image_menu_pointer, new Vector2(xMain - image_menu_pointer.Width - 5 + (float)Math.Sin(Pulse), a * yDistance + y - image_menu_pointer.Height / 2), Color.White);
                }
            }
        }

        /// <summary>
        /// Only records the target; FadeScreen does the switch. A second call during a fade changes
        /// the target screen and darkens again from the current Fade.
        /// </summary>
        void FadeTo(state next_state) //Each level is started by FadeTo where TargetState will equal the Level that we are actually FadeTo-ing
        {
            TargetState = next_state;
            Fade_Target = Fade_Speed;
        }
        void FadeScreen()
        {
            // Frozen while a save is pending, so a fade requested together with a save waits for
            // it.
            if (SaveGameRequested == 0)
            {
                if (Fade < Fade_Target)
                {
                    Fade++;
                    // The switch happens while the screen is fully black, so the new screen's Init
                    // method runs unseen. Fade_Target then drops to 0 and the screen fades back
                    // in.
                    if (Fade >= Fade_Target) //If we have finished fading in, then switch on the new level
                    {
                        Fade = Fade_Target;
                        State = TargetState;
            
                        if (State == state.MIROVIA) MIROVIA_Init(); //If we are transitioning to the MIROVIA, then reinitialize our MIROVIA values.
                        if (State == state.Title) Init_Title(); //If we are transitioning to the title screen, then reset the title screen.
                        if (State == state.Play) Init_Level();
                        if (State == state.Highscores) Highscores_Init();
                        Fade_Target = 0;
                    }
                }
                else if (Fade >= Fade_Target)
                {
                    // Also entered when idle with both at 0; the clamp returns Fade to 0.
                    Fade--;
                    if (Fade <= Fade_Target) Fade = Fade_Target;
                }
            }
        }

        void Pause_Game()
        {
            Pause = true; //Allows the game to utilize its pause menu
        }
        void UnPause_Game()
        {
            Pause = false; //Takes the user back to the game instead of the pause menu
            Guide_Paused = false; //Turns off the auto-pause because the user re-started the game.

            // Stopping the video means the next pause starts it from the beginning.
            player.Stop(); //Stops the pause video
        }

        /// <summary>
        /// Overwrites any message still pending. Update stops all navigation until the box is
        /// closed.
        /// </summary>
        void Error_Call(PlayerIndex player, string title, string text, List<string> buttons, MessageBoxIcon alert)
        {
            Error.Player = player; //Loads up which player made the error call
            Error.Show = true; //Turns off normal updating and turns on the error message screen
            Error.Requested = true; //Makes sure that the error message has been displayed at least once
            Error.Title = title; //Loads the title for the error message
            Error.Text = text; //Loads the text  for the error message
            Error.Buttons = buttons; //Loads the list of potential user button presses
            Error.Alert = alert; //Loads the type of adornment to appear above the message
        }
        void Error_Show() //Method for going through the error or debugger screen
        {
            if (Error.Show == true)
            {
                // The box opens only while the guide is hidden. If the call throws, Requested
                // stays true and the box is tried again on the next update.
                if (Guide.IsVisible == false && Error.Requested == true)
                {
                    try
                    {
                        Error.Result = Guide.BeginShowMessageBox(Error.Player, Error.Title, Error.Text, Error.Buttons, 0, Error.Alert, null, null); //Draws our error message
                        Error.Requested = false; //Turns off the request because it is now in progress
                    }
                    catch
                    {
                        //If the Error.Result is erroring here, just stop trying to load it
                    }
                }

                // Requested goes false only after Result is assigned, so Result is set by the time
                // this is read.
                if (Error.Requested == false && Error.Result.IsCompleted) 
                {
                    int? result = null; //Default the results of the error to an invalid result
                    
                    // The title string decides the handling; "WARNING" is used only by the quit
                    // prompt.
                    if (Error.Title == "WARNING") //Only act on the answer to the quit warning; other messages just talk to the user
                    {
                        result = Guide.EndShowMessageBox(Error.Result); //Gets our completed result
                        if (result.HasValue) 
                        {
                            // Index 1 is "Return To Title Screen" in the quit prompt's button
                            // list; index 0, Keep Playing, just closes the box.
                            if (result == 1) //User has selected to return to the title screen
                            {
                                player.Stop(); //Stops the pause video
                                FadeTo(state.Title); //Takes the user back to the title screen
                            }
                        }
                    }
                    else if (Error.Title == "Select Storage Device" || Error.Title == "Memory Unit Removed")
                    {
                        // These titles force a fresh device selection, and "Memory Unit Removed"
                        // also suppresses the LOADING overlay.
                        if (Error.Title == "Memory Unit Removed") Error.No_Load = true;
                        DataLoaded = false;
                        StorageDeviceSelected = false;
                    }
                    else Guide.EndShowMessageBox(Error.Result); //Generic response simply cleans out the end results of the last message box
                    // Cleared last, after the result has been handled.
                    Error.Show = false; //Turns off the error message box so normal updating/drawing can resume
                }
            }
        }

        /// <summary>
        /// Runs on the update where the save countdown reaches 1. Opening the container blocks that
        /// update until the system finishes. Any exception is discarded, so a failed save is not
        /// reported and the countdown still ends.
        /// </summary>
        void SaveData() //Save our game data
        {
            try
            {
                IAsyncResult result = Storage_Device.BeginOpenContainer(File_Name, null, null); //Begins the request to open our container       
                result.AsyncWaitHandle.WaitOne(); //Actually waits until this procedure is finished by the xbox system programs.
                StorageContainer container = Storage_Device.EndOpenContainer(result); //Closes the container result and sets us to have our active container in hand.
                result.AsyncWaitHandle.Close();

                string filename = File_Name + ".sav"; //Build our actual file name that we will be looking for/creating
                // The old file is deleted and a new one created, so no bytes from a longer earlier
                // save remain after the new data.
                if (container.FileExists(filename)) container.DeleteFile(filename); //Delete any old save files

                Stream file = container.CreateFile(filename); //Actually makes the file that we will be using to store our data
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData)); //Tells our program to make a save game data file located in the file and runs it through our serializer           
                
                // Copies the highscores into savegamedata just before it is serialized.
                Save_Set();

                serializer.Serialize(file, savegamedata); //Serializes our savegamedata class
                file.Close(); //Finishes our serialization operation
                container.Dispose(); //Gets rid of the container as we don't need it any more
            }
            catch { }
        }

        /// <summary>
        /// Called by Check_Profile on every idle update until DataLoaded is true. The first call
        /// only opens the device selector; later calls wait for it to finish, then open the
        /// container and read the file, blocking that update.
        /// </summary>
        void LoadData()
        {
            try
            {
                if (StorageDeviceSelected == false)
                {
                    Selector_Result = StorageDevice.BeginShowSelector((PlayerIndex)Primary_Pad, null, null); //Switches to a storage selector and actually begins the selection request process
                    StorageDeviceSelected = true;
                }
                else if (Selector_Result.IsCompleted)
                {
                    // A device chosen earlier is reused. If EndShowSelector gives null, the next
                    // line throws while Container_Result is still null, which the catch reports as
                    // a cancelled load.
                    if (Storage_Device == null) Storage_Device = StorageDevice.EndShowSelector(Selector_Result); //Waits until the owner of the Selector_Result has selected a device before allowing us to continue
                    Container_Result = Storage_Device.BeginOpenContainer(File_Name, null, null); //Begins the request to open our container
                    Container_Result.AsyncWaitHandle.WaitOne(); //Actually waits until this procedure is finished by the xbox system programs.
                    Storage_Container = Storage_Device.EndOpenContainer(Container_Result); //Closes the container result and sets us to have our active container in hand.
                    Container_Result.AsyncWaitHandle.Close();

                    string filename = File_Name + ".sav"; //Build our actual file name that we will be looking for/creating

                    // First run on this device: an empty file is made, defaults are set and a save
                    // is requested, which writes the real data 30 updates later.
                    if (Storage_Container.FileExists(filename) == false) //If no file exists, then make a new one and call it a day
                    {
                        Stream newfile = Storage_Container.CreateFile(filename); //Make our new file
                        newfile.Close(); //Closes our new file so the save that follows can replace it
                        Create_Set(); //Set all of our default values
                        SaveGameRequested = 30; //Request a save
                        Storage_Container.Dispose(); //Gets rid of the container as we don't need it any more
                        DataLoaded = true;
                        return; //Exit method so we don't attempt to load the data we have just created
                    }

                    Stream file = Storage_Container.OpenFile(filename, FileMode.Open); //Opening file for reading
                    XmlSerializer xml = new XmlSerializer(typeof(SaveGameData)); //Allows us to understand the serialized save game data
                    // Replaces savegamedata with a new object whose Scores array comes from the
                    // file.
                    savegamedata = (SaveGameData)xml.Deserialize(file); //Assigns the deserialized data into one struct so we can work with it quickly
                    // Load_Set copies field by field, so Highscore and savegamedata never share
                    // score objects.
                    Load_Set(); //Sets all of our values 

                    file.Close(); //Closes out the deserialized file
                    Storage_Container.Dispose(); //Gets rid of the container as we don't need it any more

                    DataLoaded = true;
                }
            }
            catch
            {
                // Tells where the failure happened by which field is still null: no container
                // request means selection failed, no container means opening it failed, and both
                // set means reading the file failed.
                if (Container_Result == null)
                {
                    Error_Call((PlayerIndex)Primary_Pad, "Load Cancelled", "A Storage Device is required to play this game", new List<string> { "Ok" }, MessageBoxIcon.Warning);
                }
                else if (Storage_Container == null)
                {
                    Error_Call((PlayerIndex)Primary_Pad, "Load Interrupted", "The Storage Device was removed while loading", new List<string> { "Ok" }, MessageBoxIcon.Warning);
                }
                else
                {
                    Error_Call((PlayerIndex)Primary_Pad, "Save Corrupt", "Your SAVE file may have become corrupted.  Return to the Dashboard and delete " + File_Name + " from your Storage Device", new List<string> { "Ok" }, MessageBoxIcon.Warning);
                }
                // Back to Press Start, where Init_Title clears the storage objects for a fresh
                // attempt.
                Press_Start = true;
                FadeTo(state.Title); //Fade back to title
            }
        }

        /// <summary>
        /// Writes into existing score objects, so Init_Game must have filled the slots first.
        /// </summary>
        void Create_Set() //Creates a new default set of scores
        {
            for (int a = 0; a < Highscore.Score.Length; a++) //Build our default set
            {
                Highscore.Score[a].Name = "........";
                Highscore.Score[a].Score1 = 0;
                Highscore.Score[a].Score2 = 0;
            }
        }

        void Load_Set() //Converts our save game data into our highscores
        {
            for (int a = 0; a < Highscore.Score.Length; a++) //Copy each saved score
            {
                Highscore.Score[a].Name = savegamedata.Scores[a].Name;
                Highscore.Score[a].Score1 = savegamedata.Scores[a].Score1;
                Highscore.Score[a].Score2 = savegamedata.Scores[a].Score2;
            }
            // Rebuilds the cached display text and name scales from the new scores.
            Highscores_Init();
        }

        void Save_Set() //Converts our highscores into our save game data
        {
            for (int a = 0; a < Highscore.Score.Length; a++) //Copy each highscore
            {
                savegamedata.Scores[a].Name = Highscore.Score[a].Name;
                savegamedata.Scores[a].Score1 = Highscore.Score[a].Score1;
                savegamedata.Scores[a].Score2 = Highscore.Score[a].Score2;
            }
        }

        void Check_Profile() //Checks if we have changed profiles, if our current profile is signed in, and if not, go back to title screen and set so no loading occurs
        {
            // Applies only after Start, with storage in use, and never on the Load screen.
            if (Uses_Data && Press_Start == false && State != state.Load)
            {
                // A signed-out or guest profile on the primary pad ends the session. Setting
                // Press_Start stops these checks on later updates, so the message or sign-in
                // prompt opens only once.
                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null || Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest) //Check if the profile we are using has been signed out or changed into guest mode
                {
                    Press_Start = true; //Sets things up to go back to the title screen, which will effectively reset all of our save game values
                    FadeTo(state.Title); //Fade back to title
                    if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest)
                    {
                        Error_Call((PlayerIndex)Primary_Pad, "Guest Profile", "This game cannot be played using a GUEST profile.", new List<string> { "Ok" }, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Opens the sign-in pane for one profile, not limited to online profiles.
                        Guide.ShowSignIn(1, false);
                    }
                }
                else if (DataLoaded == false) LoadData(); //If our data has not been loaded, then nothing matters until our data is loaded
                else if (Storage_Device.IsConnected == false) //Check if the storage device has been removed
                {
                    // Reached only once data is loaded; until then the branch above polls
                    // LoadData. A removed storage device sends the player back to Press Start.
                    Press_Start = true; //Sets things up to go back to the title screen, which will effectively reset all of our save game values
                    FadeTo(state.Title); //Fade back to title
                }
            }
        }

        void Check_Trial_Mode() //Checks if the game has just been unlocked from trial mode
        {           
            // Acts once, on the first update that finds the game in full mode, including a game
            // that started unlocked.
            if (Guide.IsTrialMode == false && I_Bought_The_Game == false) //Only turn trial mode off if we used it use the full game by paying it.  Resumes in whatever mode the game started in.
            {
                // The full-mode menu drops Unlock, so a selection at index 11 would point past the
                // last visible item.
                Menu_Selection = 0;
                I_Bought_The_Game = true;
            }
        }
    }
}
