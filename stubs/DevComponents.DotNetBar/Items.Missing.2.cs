// Stand-in for DotNetBar: the circular progress item's Start and Stop (the backtest report window, 003, turns its
// progress item on and off with them).
namespace DevComponents.DotNetBar
{
    public partial class CircularProgressItem
    {
        public void Start()
        {
            IsRunning = true;
        }

        public void Stop()
        {
            IsRunning = false;
        }
    }
}
