/*
 * Holds a settable name and an integer image value, as a Java object.
 */
namespace DreamCricket
{
    class Spacecraft : Java.Lang.Object
    {
        public Spacecraft(string name, int image)
        {
            Name = name;
            Image = image;
        }

        public string Name { get; set; }

        public int Image { get; set; }
    }
}
