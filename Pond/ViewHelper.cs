/*
 * Turns numeric codes into display labels: a communication kind from ComData constants, and unit
 * codes for pressure difference, liquid level and tank level. Each method starts from an empty
 * string that a matching case overwrites, so an unknown code yields an empty label rather than an
 * error.
 */
using PondDb;

namespace Pond
{
    /// <summary>
    /// 类
    /// </summary>
    public class ViewHelper
    {
        /// <summary>
        /// 获取通讯方式
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static string GetComKind(int kind)
        {
            // Any kind that matches none of the three ComData constants leaves ret empty, so the
            // UI shows no label for it.
            string ret = string.Empty;

            switch (kind)
            {
                case ComData.KIND_CTRL:
                    ret = "控制";
                    break;
                case ComData.KIND_COL:
                    ret = "采集";
                    break;
                case ComData.KIND_SWITCH:
                    ret = "开关";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 压差单位
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetPSUnit(double unit)
        {
            // Codes here run from 1 to 12; 0, negatives or anything above 12 fall through every
            // branch and return empty.
            string ret = string.Empty;

            // The double is compared exactly, so 2.0 gives "mm" but 2.5, or a computed 1.9999,
            // gives the empty string.
            if (unit == 1)
            {
                ret = "cm";
            }
            else if (unit == 2)
            {
                ret = "mm";
            }
            else if (unit == 3)
            {
                ret = "Mpa";
            }
            else if (unit == 4)
            {
                ret = "Pa";
            }
            else if (unit == 5)
            {
                ret = "Kpa";
            }
            else if (unit == 6)
            {
                ret = "ma";
            }
            else if (unit == 7)
            {
                ret = "Bar";
            }
            else if (unit == 8)
            {
                ret = "Psi";
            }
            else if (unit == 9)
            {
                ret = "mmh²o";
            }
            else if (unit == 10)
            {
                ret = "mh²o";
            }
            else if (unit == 11)
            {
                ret = "%";
            }
            else if (unit == 12)
            {
                ret = "m";
            }

            return ret;
        }

        /// <summary>
        /// 液面位单位
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLLUnit(double unit)
        {
            // This table runs from 0 to 8, unlike GetPSUnit's 1 to 12, so one code can mean
            // different units: 2 is "Pa" here but "mm" in GetPSUnit.
            string ret = string.Empty;

            if (unit == 0)
            {
                ret = "Mpa";
            }
            else if (unit == 1)
            {
                ret = "Kpa";
            }
            else if (unit == 2)
            {
                ret = "Pa";
            }
            else if (unit == 3)
            {
                ret = "bar";
            }
            else if (unit == 4)
            {
                ret = "mbar";
            }
            else if (unit == 5)
            {
                ret = "kg/cm²";
            }
            else if (unit == 6)
            {
                ret = "psi";
            }
            else if (unit == 7)
            {
                ret = "mh²o";
            }
            else if (unit == 8)
            {
                ret = "mmh²o";
            }

            return ret;
        }

        /// <summary>
        /// 水箱液面位单位
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetWLUnit(double unit)
        {
            // Uses the same 0 to 8 table as GetLLUnit, so a code yields the same label from either
            // method; codes outside 0 to 8, or ones that are not whole numbers, return empty.
            string ret = string.Empty;

            if (unit == 0)
            {
                ret = "Mpa";
            }
            else if (unit == 1)
            {
                ret = "Kpa";
            }
            else if (unit == 2)
            {
                ret = "Pa";
            }
            else if (unit == 3)
            {
                ret = "bar";
            }
            else if (unit == 4)
            {
                ret = "mbar";
            }
            else if (unit == 5)
            {
                ret = "kg/cm²";
            }
            else if (unit == 6)
            {
                ret = "psi";
            }
            else if (unit == 7)
            {
                ret = "mh²o";
            }
            else if (unit == 8)
            {
                ret = "mmh²o";
            }

            return ret;
        }

    }
}
