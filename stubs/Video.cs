// Stand-in for MonoGame's Video and VideoPlayer, which throw "not implemented" on DesktopGL (the video renderer):
// a Video knows its size, read from video.xnb by the reader below, and the player shows a blank frame of that size.
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public int Width; //The width of the video's frames
        public int Height; //The height of the video's frames
        internal Texture2D Frame; //A blank frame of the video's size
    }

    class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video { Width = input.ReadInt32(), Height = input.ReadInt32() };
            GraphicsDevice device = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            video.Frame = new Texture2D(device, video.Width, video.Height);
            video.Frame.SetData(Enumerable.Repeat(Color.DimGray, video.Width * video.Height).ToArray());
            return video;
        }
    }

    public sealed class VideoPlayer
    {
        Video Video; //The video being played
        public MediaState State = MediaState.Stopped; //Whether the video is playing
        public float Volume = 1; //The video's volume

        public void Play(Video video)
        {
            Video = video;
            State = MediaState.Playing;
        }
        public void Stop() { State = MediaState.Stopped; }
        public Texture2D GetTexture() { return Video.Frame; }
    }
}
