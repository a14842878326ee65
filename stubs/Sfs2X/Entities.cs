// Stand-in for Sfs2X.Entities.Room: a room known by its name, written for this project.
namespace Sfs2X.Entities
{
    public class Room
    {
        public string Name { get; }
        public Room(string name) { Name = name; }
    }
}
