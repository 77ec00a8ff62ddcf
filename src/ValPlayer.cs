/*
 * Pairs a player name with a frequency count, which defaults to one.
 */
namespace ValstatWpfDotNet45Rp {
    public class ValPlayer {
        public string Name { get; }
        public int Frequency { get; }

        public ValPlayer(string name, int frequency = 1) {
            Name = name;
            Frequency = frequency;
        }
    }
}
