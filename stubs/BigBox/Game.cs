// Stand-in for BigBox: a game as BigBox hands it to theme elements, read from a line of the games file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Unbroken.LaunchBox.Plugins.Data;

namespace BigBox
{
    public class Game : IGame
    {
        public string Title { get; private set; }
        public int StarRating { get; private set; }
        private ImageDetails[] Images;

        public ImageDetails[] GetAllImagesWithDetails()
        {
            return Images;
        }

        /// <summary>
        /// One game a line: Title|StarRating|image path|image path|... Each image gets its full
        /// path, and as its type the name of the folder that holds it, as LaunchBox keeps images in
        /// folders named after their type (e.g. "Screenshot - Gameplay").
        /// </summary>
        public static List<Game> Load(string path)
        {
            return File.ReadAllLines(path).Select(line => line.Split('|')).Select(fields => new Game
            {
                Title = fields[0],
                StarRating = int.Parse(fields[1]),
                Images = fields.Skip(2).Select(Path.GetFullPath).Select(image => new ImageDetails
                {
                    FilePath = image,
                    ImageType = Path.GetFileName(Path.GetDirectoryName(image))
                }).ToArray()
            }).ToList();
        }
    }
}
