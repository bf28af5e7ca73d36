// Stands in for the Heyzap ads plug-in type the scripts name: the rewarded-ad display listener.
namespace Heyzap
{
    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
    }
}
