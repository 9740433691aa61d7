// Stand-in for XNA's video playback. MonoGame DesktopGL's Video and VideoPlayer throw
// NotImplementedException, so these, compiled into the game, take their place (warning CS0436).
// A media renderer is not rebuilt: the player only keeps time over the video's duration and
// decodes no frames, so GetTexture gives none.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public TimeSpan Duration { get; private set; }

        internal Video(TimeSpan duration)
        {
            Duration = duration;
        }
    }

    public sealed class VideoPlayer
    {
        Video m_objVideo;
        Stopwatch m_objClock = new Stopwatch();

        public bool IsMuted { get; set; }

        //playing from Play until the duration has passed or Stop is called
        public MediaState State
        {
            get
            {
                if (m_objVideo != null && m_objClock.Elapsed < m_objVideo.Duration)
                    return MediaState.Playing;
                return MediaState.Stopped;
            }
        }

        public void Play(Video video)
        {
            m_objVideo = video;
            m_objClock.Restart();
        }

        public void Stop()
        {
            m_objVideo = null;
            m_objClock.Reset();
        }

        public Texture2D GetTexture()
        {
            return null;
        }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    //reads a video placeholder: its duration in milliseconds
    public class VideoReader : ContentTypeReader<Microsoft.Xna.Framework.Media.Video>
    {
        protected override Microsoft.Xna.Framework.Media.Video Read(ContentReader input, Microsoft.Xna.Framework.Media.Video existingInstance)
        {
            return new Microsoft.Xna.Framework.Media.Video(TimeSpan.FromMilliseconds(input.ReadInt32()));
        }
    }
}
