using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Pond.Properties
{
    /// <summary>
    /// 图片资源（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Pond.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap btn1
        {
            get { return (Bitmap)ResourceManager.GetObject("btn1", resourceCulture); }
        }

        internal static Bitmap btn2
        {
            get { return (Bitmap)ResourceManager.GetObject("btn2", resourceCulture); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }

        internal static Bitmap comadd
        {
            get { return (Bitmap)ResourceManager.GetObject("comadd", resourceCulture); }
        }

        internal static Bitmap combg
        {
            get { return (Bitmap)ResourceManager.GetObject("combg", resourceCulture); }
        }

        internal static Bitmap pondadd
        {
            get { return (Bitmap)ResourceManager.GetObject("pondadd", resourceCulture); }
        }

        internal static Bitmap sb
        {
            get { return (Bitmap)ResourceManager.GetObject("sb", resourceCulture); }
        }

        internal static Bitmap topbg
        {
            get { return (Bitmap)ResourceManager.GetObject("topbg", resourceCulture); }
        }

        internal static Bitmap wtopbg
        {
            get { return (Bitmap)ResourceManager.GetObject("wtopbg", resourceCulture); }
        }

        internal static Bitmap 下载
        {
            get { return (Bitmap)ResourceManager.GetObject("下载", resourceCulture); }
        }

        internal static Bitmap 删除_01
        {
            get { return (Bitmap)ResourceManager.GetObject("删除_01", resourceCulture); }
        }

        internal static Bitmap 更改_01
        {
            get { return (Bitmap)ResourceManager.GetObject("更改_01", resourceCulture); }
        }

        internal static Bitmap 设置
        {
            get { return (Bitmap)ResourceManager.GetObject("设置", resourceCulture); }
        }

        internal static Bitmap 退出
        {
            get { return (Bitmap)ResourceManager.GetObject("退出", resourceCulture); }
        }
    }
}
