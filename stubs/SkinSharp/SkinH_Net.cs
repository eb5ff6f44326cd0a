// Stand-in for SkinSharp's SkinH_Net (a native window skin renderer): skin files and Aero levels are accepted, nothing is drawn.
namespace SkinSharp
{
    public class SkinH_Net
    {
        public int AttachEx(string skinFile, string password)
        {
            return 0;
        }

        public int SetAero(int alpha)
        {
            return 0;
        }
    }
}
