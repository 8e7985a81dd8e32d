// Stand-in for Microsoft XNA Framework 3.1 (the game's host): the content manager. Textures are
// read from RootDirectory/NAME.png and fonts from RootDirectory/NAME.spritefont (XNA's own XML
// font description), beside the exe. Each asset is loaded once and then served from a cache.
// Models and effects have no file: the 3D renderer is not rebuilt, so they draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class ContentManager
    {
        readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            object asset;
            if (!loaded.TryGetValue(assetName, out asset))
            {
                asset = Read(typeof(T), assetName);
                loaded[assetName] = asset;
            }
            return (T)asset;
        }

        object Read(Type type, string assetName)
        {
            if (type == typeof(Model))
                return new Model();
            if (type == typeof(Effect))
                return new Effect();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory ?? "", assetName);
            try
            {
                if (type == typeof(Texture2D))
                    return new Texture2D(path + ".png");
                if (type == typeof(SpriteFont))
                    return new SpriteFont(path + ".spritefont");
            }
            catch (Exception e)
            {
                throw new ContentLoadException("Error loading \"" + assetName + "\".", e);
            }
            throw new ContentLoadException("Error loading \"" + assetName + "\": no reader for " + type.Name + ".", null);
        }
    }
}
