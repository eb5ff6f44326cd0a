/*
 * Groups a LeftItem and a RightItem as one mutable pair; the properties read and write plain
 * fields with no checks.
 */
using System.Windows.Forms;
using rE3GqRaqt2q4WOr6Ly5;
using OQgiuKuIv4gPFerSefh;

namespace ApkIde.Pairs
{
    internal class ItemPair
    {
        private LeftItem left;
        private RightItem right;

        public LeftItem Left
        {
            get { return left; }
            set { left = value; }
        }

        public RightItem Right
        {
            get { return right; }
            set { right = value; }
        }
    }
}
