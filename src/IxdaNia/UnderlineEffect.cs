
/*
 * Routing effect resolved by its name to platform-specific underline implementations.
 */
namespace IxdaNia
{
    public class UnderlineEffect : RoutingEffect
    {
        public UnderlineEffect() : base("IxdaNia.UnderlineEffect") { }
    }
}
