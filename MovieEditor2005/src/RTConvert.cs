using ResourcePack;

namespace MovieEditor2005
{
    /// <summary>
    /// RTConvert ,主要用于 ResourceType and EnumResourceType 之间的类型转换。
    /// 目前由于Movie2005里面的资源类型数据比较多，并且需要和0.5版 之前的Movie文件兼容，
    /// 所以需要这样的类来进行转换。
    /// 最终解决方案：将RTConvert中的数据解决掉，整个程序里面只统一用一种数据。
    /// </summary>
    public class RTConvert
    {
        public static ResourceType ERTtoRT(EnumResourceType ERTtype)
        {
            // A direct numeric cast, so it is only correct while both enums share the same numeric
            // values.
            return (ResourceType)ERTtype;
        }

        public static EnumResourceType RTtoERT(ResourceType RTtype)
        {
			return (EnumResourceType)RTtype;
        }
    }

}
