/*
 * Holds movement and zoom settings and flags as public fields, with default limits for move
 * duration, d-pad and left-stick speeds, and the zoom timer. The class has no methods of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace TEMPLATE
{
    class MoveZoomState
    {
        public bool A_Pressed;
        public bool B_Pressed;
        public bool Is_Zoomed;
        public int Duration_Max = 50;
        public int Speed_Dpad = 5;
        public int Speed_LS = 10;
        public int Move_Speed;
        public int Image;
        public int Move_Duration;
        public int Move_Amount;
        /// <summary>
        /// The timer is a float with a default ceiling of 20.0f in Zoom_Timer_Max, but nothing here
        /// keeps it at or below that ceiling.
        /// </summary>
        public float Zoom_Timer;
        public float Zoom_Timer_Max = 20.0f;
        public float Scale;
        public float Width;
    }
}
