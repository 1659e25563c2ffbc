// A stand-in for SilverSprite (the XNA game API on Silverlight): the content manager, loading PNG
// textures and XNA font descriptions from the content folder beside the program.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SilverArcade.SilverSprite.Graphics;

namespace SilverArcade.SilverSprite.Content
{
    public class ContentManager
    {
        private readonly Dictionary<string, object> assets = new Dictionary<string, object>();

        public string RootDirectory { get; set; }

        /// <summary>Loads <name>.png as a Texture2D, or <name>.spritefont as a SpriteFont; a backslash
        /// in the name separates folders. Each asset is loaded once and then handed out again.</summary>
        public T Load<T>(string assetName)
        {
            object asset;
            if (!assets.TryGetValue(assetName, out asset))
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory,
                    assetName.Replace('\\', Path.DirectorySeparatorChar));
                if (typeof(T) == typeof(SpriteFont))
                    asset = new SpriteFont(path + ".spritefont");
                else
                    asset = new Texture2D(new Bitmap(path + ".png"));
                assets.Add(assetName, asset);
            }
            return (T)asset;
        }
    }
}
