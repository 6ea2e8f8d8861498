/*
 * Holds a ten-slot high-score table as parallel arrays of display strings, scales and score
 * records, plus flags and a pending asynchronous keyboard result. Each score record stores a name
 * with two integer values.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace TEMPLATE
{
    class highscore
    {
        public highscore(bool active)
        {
            Active = active;
        }
        public bool Active;
        public bool New;
        public bool Entered;
        public string[] Display = new string[10];
        public float[] Scale = new float[10];
        /// <summary>
        /// The array starts with ten null entries, so each slot needs a score object before its
        /// fields are set.
        /// </summary>
        public score[] Score = new score[10]; 
        public IAsyncResult Keyboard_Result;
    }
    public class score
    {
        public string Name;
        public int Score1;
        public int Score2;
    }
}
