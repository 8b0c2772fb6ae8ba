// Stand-in for StructureMap 2/3's static ObjectFactory, over one StructureMap 4.7.1 Container.
namespace StructureMap
{
    public static class ObjectFactory
    {
        private static readonly IContainer TheContainer = new StructureMap.Container();

        public static IContainer Container
        {
            get { return TheContainer; }
        }

        public static T GetInstance<T>()
        {
            return TheContainer.GetInstance<T>();
        }
    }
}
