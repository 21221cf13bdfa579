namespace Telretor.Application.Popups
{
    public partial class CurrencyPresent
    {
        private sealed partial class Particle
        {
            // A particle's Finish step: the particle is done and goes away.
            internal void OnComplete()
            {
                node.Destroy();
            }
        }
    }
}
