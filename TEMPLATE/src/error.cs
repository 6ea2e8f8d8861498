using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace TEMPLATE
{
    /// <summary>
    /// One Guide message box, filled in by the game and kept until the player answers it.
    /// </summary>
    class error
    {
        public bool Show; //Sets to true while the error message takes control of the game
        public bool Requested; //Sets to true until the error message has been handed to the guide
        public bool No_Load; //Sets to true once a memory unit was removed, which stops the loading message
        public string Title; //The title of the error message
        public string Text; //The text of the error message
        public List<string> Buttons; //The buttons the player can answer the error message with
        public MessageBoxIcon Alert; //The type of adornment to appear above the message
        public PlayerIndex Player; //The player that the error message is for
        public IAsyncResult Result; //Lets us detect when the player has answered the error message
    }
}
