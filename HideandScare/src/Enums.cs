using System;

namespace Hide_and_Scare
{
    /// <summary>
    /// Members are numbered from zero in listed order, so reordering changes their values.
    /// </summary>
    enum state { Load, Title, Play, MIROVIA, Splash, Highscores, Help, Controls }
    enum scare_type { Normal, Owned, Double, Fart };
}
