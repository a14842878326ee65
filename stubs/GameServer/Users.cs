// Stand-in game server: the players from users.txt (`name,password,chips` per line) with their balances, thread-safe.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServer
{
    public sealed class Users
    {
        sealed class Entry { public string Password; public double Chips, TopUps; }
        readonly Dictionary<string, Entry> users = new Dictionary<string, Entry>();

        public static Users Load(string path)
        {
            Users u = new Users();
            foreach (string raw in File.ReadAllLines(path))
            {
                string[] f = raw.Trim().Split(',');
                if (f.Length < 3) continue;
                u.users[f[0].Trim()] = new Entry { Password = f[1].Trim(), Chips = double.Parse(f[2].Trim(), CultureInfo.InvariantCulture) };
            }
            return u;
        }

        public bool Check(string name, string password)
        {
            lock (users) return name != null && users.TryGetValue(name, out Entry e) && e.Password == password;
        }

        public void SetPassword(string name, string password)
        {
            lock (users) users[name].Password = password;
        }

        // A stable id for the player, as the server's database would give.
        public string Id(string name)
        {
            lock (users) return "u" + (new List<string>(users.Keys).IndexOf(name) + 1);
        }

        public double GetBalance(string name)
        {
            lock (users) return users[name].Chips;
        }

        // Adds delta (negative to take chips) and returns the new balance.
        public double AddBalance(string name, double delta)
        {
            lock (users) return users[name].Chips += delta;
        }

        // Chips added from outside the games (a cashier's top-up): the player's table takes them in with its next refreshChips.
        public void TopUp(string name, double amount)
        {
            lock (users) { users[name].Chips += amount; users[name].TopUps += amount; }
        }

        // The top-ups since the last call.
        public double TakeTopUps(string name)
        {
            lock (users) { double t = users[name].TopUps; users[name].TopUps = 0; return t; }
        }
    }
}
