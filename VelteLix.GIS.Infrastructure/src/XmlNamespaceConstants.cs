/*
 * Holds one XML namespace string constant shared by the infrastructure code.
 */
namespace VelteLix.GIS.Infrastructure
{
    public static class XmlNamespaceConstants
    {
        public const string InfrastructureVersion1 = "http://www.city.example/gis/infrastructure/1";
    }
}
