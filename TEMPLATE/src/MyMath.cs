using System;
using Microsoft.Xna.Framework;

namespace TEMPLATE
{
    static class MyMath
    {
        static Random Random = new Random(); //Our random number generator

        public static int GetRandomInteger(int min, int max) //Returns a random integer from min up to and including max
        {
            // Next excludes its upper bound, so (1, 6) gives 1 to 6.
            return Random.Next(min, max + 1);
        }

        public static Vector2 PointTo(Vector2 from, Vector2 to) //Returns the step that moves from toward to by one pixel
        {
            Vector2 step = to - from; //The whole way from one point to the other
            // Within one pixel the rest is returned whole, so the target is met exactly.
            if (step.Length() > 1) step.Normalize(); //Shorten the step to one pixel unless we are already within one pixel
            return step;
        }
    }
}
