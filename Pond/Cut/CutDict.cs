/*
 * Maps collector kind codes to ICut objects that fill in the display text for one kind of sensor:
 * the chart title and tab names, the fixed high and low limit labels, and three formatted reading
 * lines. The dictionary is static and built once, so every lookup for a kind returns the same
 * shared instance, and no implementation keeps state between calls. A caller picks the ICut by
 * kind and passes in the labels, tab and text blocks, and each method only sets text or items on
 * them.
 */
using DmUI.Controls;
using PondDb;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace Pond.Cut
{
    public class CutDict
    {
        public static Dictionary<int, ICut> Cuts { get { return mCuts; } }

        /// <summary>
        /// The collection initializer calls Add, so two equal keys would throw when the class is
        /// first used; the last entry is keyed by the literal 19 rather than a CollectorData
        /// constant.
        /// </summary>
        private static Dictionary<int, ICut> mCuts = new Dictionary<int, ICut>() 
        {
            {CollectorData.KIND_O23,new O23Cut() },
            {CollectorData.KIND_WL,new WlCut() },
            {CollectorData.KIND_PH2,new Ph2Cut() },
            {19,new NYHCut() }
        };
        
    }
    public interface ICut
    {
        void ChartTab(Label title, TabHead tab);
        void HighLow(Label high, Label low);
        /// <summary>
        /// Each implementation reads data by fixed index and needs a different length; a shorter
        /// array throws IndexOutOfRangeException.
        /// </summary>
        void PondShow(TextBlock first, TextBlock second, TextBlock third, double[] data);
    }

    public class WlCut : ICut
    {
        public void ChartTab(Label title, TabHead tab)
        {
            title.Text = "水位-采样曲线";
            tab.Items = new List<string>() { "水位" };
        }

        public void HighLow(Label high, Label low)
        {
            // The limits are constant text, not worked out from any reading.
            high.Text = "1.5";
            low.Text = "1.2";
        }

        public void PondShow(TextBlock first, TextBlock second, TextBlock third, double[] data)
        {
            // Three decimals, e.g. 1.23456 gives "1.235m"; with no format provider the decimal
            // separator follows the current culture.
            first.Text = string.Format("{0:f3}m", data[0]);
            // data[1] is printed with no fixed precision, followed by the unit text
            // ViewHelper.GetWLUnit returns for data[2], so this kind needs at least three values.
            second.Text = string.Format("{0}{1}", data[1], ViewHelper.GetWLUnit(data[2]));
            // Setting empty text clears anything an earlier kind left in the third block.
            third.Text = string.Empty;
        }
    }

    public class O23Cut : ICut
    {
        public void ChartTab(Label title, TabHead tab)
        {
            title.Text = "溶氧-采样曲线";
            tab.Items = new List<string>() { "浓度", "百分比", "温度" };
        }

        public void HighLow(Label high, Label low)
        {
            high.Text = "12";
            low.Text = "9";
        }

        public void PondShow(TextBlock first, TextBlock second, TextBlock third, double[] data)
        {
            // Needs at least three values, e.g. {8.5, 95.123, 24} shows "8.50mg/L", "95.12%" and
            // "24.00℃".
            first.Text = string.Format("{0:f2}mg/L", data[0]);
            second.Text = string.Format("{0:f2}%", data[1]);
            third.Text = string.Format("{0:f2}℃", data[2]);
        }
    }

    public class Ph2Cut : ICut
    {
        public void ChartTab(Label title, TabHead tab)
        {
            title.Text = "PH-采样曲线";
            tab.Items = new List<string>() { "PH", "温度" };
        }

        public void HighLow(Label high, Label low)
        {
            high.Text = "9";
            low.Text = "7.5";
        }

        public void PondShow(TextBlock first, TextBlock second, TextBlock third, double[] data)
        {
            first.Text = string.Format("{0:f1}", data[0]);
            second.Text = string.Format("{0:f1}℃", data[1]);
            third.Text = string.Empty;
        }
    }

    public class NYHCut : ICut
    {
        public void ChartTab(Label title, TabHead tab)
        {
            title.Text = "氨氮硝氮-采样曲线";
            tab.Items = new List<string>() { "氨氮", "PH", "硝氮" };
        }

        public void HighLow(Label high, Label low)
        {
            high.Text = "0.2";
            low.Text = "0";
        }

        public void PondShow(TextBlock first, TextBlock second, TextBlock third, double[] data)
        {
            // Reads data[0], data[3] and data[1] in that order, so the array needs at least four
            // values; data[2] is not read, and the pH value goes to the third block.
            first.Text = string.Format("NH4:{0:f2}mg/L", data[0]);
            second.Text = string.Format("NO3:{0:f2}mg/L", data[3]);
            third.Text = string.Format("PH:{0:f1}", data[1]);
        }
    }
}
