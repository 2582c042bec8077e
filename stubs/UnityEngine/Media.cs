// Stand-in for the Unity engine's textures, camera, sprites, sound, animation, particles and
// colliders. Textures hold real pixels (origin at the bottom left, as in the engine); a camera
// renders only its background colour, since no renderer is rebuilt.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
        internal Color[] pixels;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels() { return GetPixels(0, 0, width, height); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
            }
        }

        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

        /// <summary>Copies a block of the active render texture to (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = new Texture2D(RenderTexture.active.width, RenderTexture.active.height) { pixels = RenderTexture.active.pixels };
            SetPixels(destX, destY, (int)source.width, (int)source.height, from.GetPixels((int)source.x, (int)source.y, (int)source.width, (int)source.height));
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var bytes = new byte[width * height * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                var c = pixels[i];
                int at = ((height - 1 - i / width) * width + i % width) * 4;
                bytes[at] = (byte)Math.Round(Math.Clamp(c.r, 0f, 1f) * 255);
                bytes[at + 1] = (byte)Math.Round(Math.Clamp(c.g, 0f, 1f) * 255);
                bytes[at + 2] = (byte)Math.Round(Math.Clamp(c.b, 0f, 1f) * 255);
                bytes[at + 3] = (byte)Math.Round(Math.Clamp(c.a, 0f, 1f) * 255);
            }
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WritePng(bytes, width, height, ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return new RenderTexture { width = width, height = height, pixels = new Color[width * height] };
        }

        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public RenderTexture targetTexture;

        /// <summary>Clears the target to the background colour.</summary>
        public void Render() { Array.Fill(targetTexture.pixels, backgroundColor); }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            Debug.Log("Playing " + clip + (mute ? " (muted)" : ""));
        }
    }

    public class AnimationClip : Object
    {
        public float length = 0.5f;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        private float end = float.MinValue;
        public bool isPlaying { get { return Time.time < end; } }

        public void Play()
        {
            end = Time.time + duration;
            Debug.Log("Particles " + name);
        }
    }

    /// <summary>A box collider: its bounds are centred on the object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }
}
