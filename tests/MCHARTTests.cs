/*
 * Draws each chart kind on an MCHART parented to an unshown Form, then inspects the
 * ZedGraphControl inside it. Data strings use "~C~" between columns and "~R~" between rows. The
 * tests cover curve types, labels, colours and points for the six Create...Graph methods. They
 * check that style properties set beforehand reach the next drawing, that bad colour strings fall
 * back, and that C034 draws nothing without a passing answer.
 */
using System.Drawing;
using System.Windows.Forms;
using AxMRDLLC202;
using Xunit;
using ZedGraph;

namespace AxMRDLLC202.Tests
{
    public class MCHARTTests
    {
        [Fact]
        public void BarGraphDrawsOneRedSeries()
        {
            MCHART chart = NewChart();
            // Three labels and three values give one series with points 5, 7 and 9, with the
            // labels as X-axis text.
            chart.CreateBarGraph("Sales", "Jan~C~Feb~C~Mar", "5~C~7~C~9");
            GraphPane pane = Zed(chart).GraphPane;
            BarItem bar = Assert.IsType<BarItem>(Assert.Single(pane.CurveList));
            Assert.Equal("Sales", bar.Label.Text);
            Assert.Equal(Color.Red, bar.Color);
            Assert.Equal(new[] { 5.0, 7, 9 }, new[] { bar.Points[0].Y, bar.Points[1].Y, bar.Points[2].Y });
            Assert.Equal(new[] { "Jan", "Feb", "Mar" }, pane.XAxis.Scale.TextLabels);
        }

        [Fact]
        public void MultiBarGraphDrawsASeriesPerRow()
        {
            MCHART chart = NewChart();
            // Two legend names and two value rows give two series: A gets 1, 2 and B gets 3, 4.
            // That is why curves[1].Points[1].Y is 4. Row colours go red, then green.
            chart.CreateMultiBarGraph("A~C~B", "x~C~y", "1~C~2~R~3~C~4");
            CurveList curves = Zed(chart).GraphPane.CurveList;
            Assert.Equal(2, curves.Count);
            Assert.Equal(new[] { "A", "B" }, new[] { curves[0].Label.Text, curves[1].Label.Text });
            Assert.Equal(new[] { Color.Red, Color.Green }, new[] { curves[0].Color, curves[1].Color });
            Assert.Equal(4, curves[1].Points[1].Y);

            MCHART shortLegend = NewChart();
            // A legend shorter than the number of rows must still draw without throwing. There is
            // no assertion because reaching the end is the test.
            shortLegend.CreateMultiBarGraph("A", "x~C~y", "1~C~2~R~3~C~4");
        }

        [Fact]
        public void PieGraphDrawsOnePaneOfSlices()
        {
            MCHART chart = NewChart();
            // For pies, C006 becomes the master pane's title. The legend string titles the single
            // inner pane.
            chart.C006 = "Total";
            chart.CreatePieGraph("Share", "X~C~Y", "30~C~70");
            MasterPane master = Zed(chart).MasterPane;
            Assert.Equal("Total", master.Title.Text);
            GraphPane pane = Assert.Single(master.PaneList);
            Assert.Equal("Share", pane.Title.Text);
            // Slices follow label order, so index 1 is "Y" with value 70.
            PieItem slice = Assert.IsType<PieItem>(pane.CurveList[1]);
            Assert.Equal("Y", slice.Label.Text);
            Assert.Equal(70, slice.Value);
        }

        [Fact]
        public void MultiPieGraphDrawsAPanePerRow()
        {
            MCHART chart = NewChart();
            // Each row of labels and values becomes its own pane, titled by the matching legend
            // entry. Pane 2's second slice is "d" with value 4.
            chart.CreateMultiPieGraph("P1~C~P2", "a~C~b~R~c~C~d", "1~C~2~R~3~C~4");
            PaneList panes = Zed(chart).MasterPane.PaneList;
            Assert.Equal(new[] { "P1", "P2" }, new[] { panes[0].Title.Text, panes[1].Title.Text });
            PieItem slice = (PieItem)panes[1].CurveList[1];
            Assert.Equal("d", slice.Label.Text);
            Assert.Equal(4, slice.Value);
        }

        [Fact]
        public void LineGraphDrawsOneRedLine()
        {
            MCHART chart = NewChart();
            chart.C006 = "Total";
            chart.CreateMultiPieGraph("P1~C~P2", "a~C~b~R~c~C~d", "1~C~2~R~3~C~4");
            chart.CreateLineGraph("Temp", "a~C~b", "3~C~8");
            // The earlier pie set the master title to "Total". Drawing a line graph must clear it
            // to "".
            Assert.Equal("", Zed(chart).MasterPane.Title.Text);
            LineItem line = Assert.IsType<LineItem>(Assert.Single(Zed(chart).GraphPane.CurveList));
            Assert.Equal(Color.Red, line.Color);
            Assert.Equal(8, line.Points[1].Y);
        }

        [Fact]
        public void MultiLineGraphDrawsALinePerRow()
        {
            MCHART chart = NewChart();
            chart.C006 = "Total";
            chart.CreatePieGraph("Share", "X~C~Y", "30~C~70");
            chart.CreateMultiLineGraph("L1~C~L2", "a~C~b", "1~C~2~R~5~C~6");
            // Same rule after a single pie: switching to multi-line clears the master title.
            Assert.Equal("", Zed(chart).MasterPane.Title.Text);
            CurveList curves = Zed(chart).GraphPane.CurveList;
            Assert.Equal(new[] { "L1", "L2" }, new[] { curves[0].Label.Text, curves[1].Label.Text });
            Assert.Equal(6, curves[1].Points[1].Y);
        }

        [Fact]
        public void StylePropertiesShowOnTheNextChart()
        {
            MCHART chart = NewChart();
            // Styles are only stored here. They take effect when the chart is drawn on the next
            // line.
            chart.C001 = "Arial"; chart.C002 = 14; chart.C003 = true; chart.C004 = true; chart.C005 = "0,0,255"; chart.C006 = "Main";
            chart.C007 = "Arial"; chart.C008 = 11; chart.C009 = true; chart.C010 = false;
            chart.C011 = "Arial"; chart.C012 = 10; chart.C013 = true; chart.C014 = false; chart.C015 = "0,128,0";
            chart.C016 = "Months"; chart.C017 = "Units";
            chart.C018 = "Arial"; chart.C019 = 8; chart.C020 = false; chart.C021 = true; chart.C022 = "255,0,0";
            chart.C023 = 45; chart.C024 = 0;
            chart.C031 = "10,20,30"; chart.C032 = false; chart.C033 = false;
            chart.CreateBarGraph("S", "a~C~b", "1~C~2");

            GraphPane pane = Zed(chart).GraphPane;
            FontSpec title = pane.Title.FontSpec;
            Assert.Equal("Main", pane.Title.Text);
            Assert.Equal(14, title.Size);
            Assert.True(title.IsBold && title.IsItalic);
            // Colours are compared by ToArgb because Color equality also compares names, so
            // FromArgb(0,0,255) is not equal to Color.Blue.
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), title.FontColor.ToArgb());
            Assert.Equal(11, pane.Legend.FontSpec.Size);
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), pane.XAxis.Title.FontSpec.FontColor.ToArgb());
            Assert.Equal(new[] { "Months", "Units" }, new[] { pane.XAxis.Title.Text, pane.YAxis.Title.Text });
            Assert.True(pane.XAxis.Scale.FontSpec.IsItalic);
            Assert.Equal(new[] { 45f, 0f }, new[] { pane.XAxis.Scale.FontSpec.Angle, pane.YAxis.Scale.FontSpec.Angle });
            // C032 and C033 set to false hide the grids. The check covers the X major grid and the
            // Y minor grid.
            Assert.False(pane.XAxis.MajorGrid.IsVisible || pane.YAxis.MinorGrid.IsVisible);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), pane.Chart.Fill.Color.ToArgb());

            MCHART other = NewChart();
            other.CreateLineGraph("L", "a", "1");
            // A brand-new chart shows the same background, because C031 sets one colour shared by
            // every MCHART in the process.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Zed(other).GraphPane.Chart.Fill.Color.ToArgb());
        }

        [Fact]
        public void BadColoursFallBack()
        {
            MCHART chart = NewChart();
            chart.C005 = "blue";
            chart.C031 = "300,0,0";
            chart.CreateLineGraph("L", "a", "1");
            GraphPane pane = Zed(chart).GraphPane;
            // A title colour that is not "r,g,b" gives black, and the out-of-range component 300
            // gives a white background.
            Assert.Equal(Color.Black.ToArgb(), pane.Title.FontSpec.FontColor.ToArgb());
            Assert.Equal(Color.White.ToArgb(), pane.Chart.Fill.Color.ToArgb());
        }

        [Fact]
        public void C034DrawsNothingWithoutAPassingAnswer()
        {
            MCHART chart = NewChart();
            // Valid data strings are set, so only the missing answer can keep C034 from drawing.
            chart.C029 = "Sales"; chart.C025 = "a~C~b"; chart.C027 = "1~C~2";
            chart.C034(1);
            Assert.Empty(Zed(chart).GraphPane.CurveList);

            // Neither a garbage answer nor another chart's RKQ echoed back may draw anything, and
            // neither call may throw.
            chart.RKA = "not an answer";
            chart.C034(1);
            chart.RKA = new MCHART().RKQ;
            chart.C034(1);
            Assert.Empty(Zed(chart).GraphPane.CurveList);
        }

        private static MCHART NewChart()
        {
            Form form = new Form();
            MCHART chart = new MCHART();
            form.Controls.Add(chart);
            return chart;
        }

        private static ZedGraphControl Zed(MCHART chart)
        {
            // Relies on the ZedGraphControl being the chart's first child control.
            return (ZedGraphControl)chart.Controls[0];
        }
    }
}
