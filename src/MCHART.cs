/*
 * Implements a COM-visible Windows Forms chart control that wraps a ZedGraph control and draws one
 * of six chart types from settings held in string, number and flag properties. A host first reads
 * RKQ, which holds a per-instance GUID passed through Globalclass.rkEncrypt, then sets RKA. C034
 * draws only after Globalclass.rkDecrypt of that answer has matched the GUID. C034 picks a builder
 * by number. Each builder copies the background color into the process-wide Globalclass.BColor,
 * rebuilds the ZedGraph panes, applies fonts, parses the delimited data strings, and recomputes
 * the axes before repainting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AxMRDLLC202.Classes;
using ZedGraph;
using System.Runtime.InteropServices;

namespace AxMRDLLC202
{
    /// <summary>
    /// ClassInterface None means COM clients get no generated class interface and reach the control
    /// through chartinterface. Registration records the ProgId and Guid, so changing either breaks
    /// hosts already bound to them.
    /// </summary>
    [ComVisible(true)]
    [ProgId("AxMRDLLC202.MCHART")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("88ADBB37-2252-4281-9422-9BF241BF850B")]
    public class MCHART : UserControl, chartinterface
    {
        private IContainer components;
        /// <summary>
        /// The hosted ZedGraph control is docked to fill this control, so every builder sizes its
        /// panes from this.Size.
        /// </summary>
        private ZedGraphControl mchartcontrol;
        
        /// <summary>
        /// Bold and italic flags for the four text groups the properties expose: main title, axis
        /// titles, legend and scale labels. All of them start false.
        /// </summary>
        private bool _mbold, _mitalic, _xybold, _xyitalic, _lbold, _litalic, _xylbold, _xylitalic;
        /// <summary>
        /// The axis titles start as placeholder text, so a host that never sets C016 or C017 shows
        /// "X Title" and "Y Title" on bar and line charts; pie charts never read them.
        /// </summary>
        private string _mtitle = "", _xtitle = "X Title", _ytitle = "Y Title";
        private string _mfont = "Arial", _xyfont = "Arial", _lfont = "Arial", _xylfont = "Arial";
        /// <summary>
        /// Colors are "r,g,b" strings read by GetColor and SetBackColor. The empty default makes
        /// GetColor return black and makes SetBackColor leave the shared background untouched.
        /// </summary>
        private string _mfcolor = "", _xyfcolor = "", _xylfcolor = "", _bcolor = "";
        /// <summary>
        /// Sizes go straight into ZedGraph FontSpec; every group starts at 9.
        /// </summary>
        private float _mfsize = 9.0f, _xyfsize = 9.0f, _lfsize = 9.0f, _xylfsize = 9.0f;
        /// <summary>
        /// Only _ylangle has an initializer, so x scale labels start at 0 degrees and y scale
        /// labels at 90; SetFontSpec applies both.
        /// </summary>
        private float _xlangle, _ylangle = 90;
        /// <summary>
        /// In C034, the _s... fields feed gid 1, 3 and 5 and the _m... fields feed gid 2, 4 and 6.
        /// Cells are split on "~C~", and series or pies are split on "~R~".
        /// </summary>
        private string _sxlbl = "", _mxlbl = "", _sylbl = "", _mylbl = "", _slegend = "", _mlegend = "";
        /// <summary>
        /// Both grids start visible and are applied to both axes of bar and line charts; pie charts
        /// do not read them.
        /// </summary>
        private bool _mjgrid = true, _mngrid = true;
        /// <summary>
        /// Handshake state: qkey is the per-instance GUID and rkq its encrypted form handed out
        /// through RKQ. rka and akey are the answer and its decryption, and isAuth holds the marker
        /// string that C034 checks.
        /// </summary>
        private string rkq = "", rka = "", qkey = "", akey = "", isAuth = "";            
        
        public MCHART()
        {
            InitializeComponent();
            // Each instance gets a fresh GUID, so RKQ differs between instances and RKA must match
            // this instance's value.
            qkey = Guid.NewGuid().ToString();
            rkq = Globalclass.rkEncrypt(qkey, Globalclass.enKey);
        }
        /// <summary>
        /// The host reads this to get the question it must answer through RKA.
        /// </summary>
        public string RKQ
        {
            get { return rkq; }
        }
        /// <summary>
        /// This is the write-only answer to RKQ: it is decrypted with the same key and compared to
        /// qkey, and a match sets the marker C034 requires. A mismatch leaves isAuth as it was, so
        /// an earlier match is not revoked. Any exception from decryption is swallowed.
        /// </summary>
        public string RKA
        {
            set
            {
                try
                {
                    rka = value;
                    akey = Globalclass.rkDecrypt(value, Globalclass.enKey);
                    if (qkey == akey) { isAuth = "obnolor"; }
                }
                catch { }
            }
        }
        
        
        //Main Title Font Spec
        public string C001
        {
            // SetFontSpec skips the title FontSpec when this is blank, but the pie builders pass
            // it to FontSpec without that check.
            get { return _mfont; }
            set { _mfont = value; }
        }
        
        public float C002
        {
            get { return _mfsize; }
            set { _mfsize = value; }
        }
        public bool C003
        {
            get { return _mbold; }
            set { _mbold = value; }
        }
        public bool C004
        {
            get { return _mitalic; }
            set { _mitalic = value; }
        }
        public string C005
        {
            // Main title color as "r,g,b", for example "0,0,128"; a value without exactly three
            // comma parts gives black.
            get { return _mfcolor; }
            set { _mfcolor = value; }
        }
        public string C006
        {
            // Bar and line charts put this text on the GraphPane title, and pie charts put it on
            // the MasterPane title.
            get { return _mtitle; }
            set { _mtitle = value; }
        }
        //Legend Font Spec
        public string C007
        {
            // Legend font name. Every builder colors legend text black, and the pie builders also
            // use this font for each pie's own title.
            get { return _lfont; }
            set { _lfont = value; }
        }
        public float C008
        {
            get { return _lfsize; }
            set { _lfsize = value; }
        }
        public bool C009
        {
            get { return _lbold; }
            set { _lbold = value; }
        }
        public bool C010
        {
            get { return _litalic; }
            set { _litalic = value; }
        }
        //Legend Font Spec

        //Chart Label Font Spec
        public string C018
        {
            // Scale label font. SetFontSpec builds two separate FontSpecs from these settings so x
            // and y can carry different angles.
            get { return _xylfont; }
            set { _xylfont = value; }
        }
        public float C019
        {
            get { return _xylfsize; }
            set { _xylfsize = value; }
        }
        public bool C020
        {
            get { return _xylbold; }
            set { _xylbold = value; }
        }
        public bool C021
        {
            get { return _xylitalic; }
            set { _xylitalic = value; }
        }
        public string C022
        {
            get { return _xylfcolor; }
            set { _xylfcolor = value; }
        }
        //Chart Label Font Spec

        //XY Title Font Spec
        public string C011
        {
            // Axis title font; one spec built from these settings serves both axis titles, so x
            // and y titles cannot differ.
            get { return _xyfont; }
            set { _xyfont = value; }
        }
        public float C012
        {
            get { return _xyfsize; }
            set { _xyfsize = value; }
        }
        public bool C013
        {
            get { return _xybold; }
            set { _xybold = value; }
        }
        public bool C014
        {
            get { return _xyitalic; }
            set { _xyitalic = value; }
        }
        public string C015
        {
            get { return _xyfcolor; }
            set { _xyfcolor = value; }
        }
        public string C016
        {
            get { return _xtitle; }
            set { _xtitle = value; }
        }
        public string C017
        {
            get { return _ytitle; }
            set { _ytitle = value; }
        }
        //XY Title Font Spec

        //Background Color
        public string C031
        {
            // SetBackColor copies this into the static Globalclass.BColor at the start of every
            // builder. A null value makes Trim throw there.
            get { return _bcolor; }
            set { _bcolor = value; }
        }
        public float C023
        {
            // Rotation in degrees for x scale labels, for example 45 for slanted category names;
            // it is applied only when C018 is not blank.
            get { return _xlangle; }
            set { _xlangle = value; }
        }
        public float C024
        {
            get { return _ylangle; }
            set { _ylangle = value; }
        }
        public bool C032
        {
            // Major grid visibility for both axes of bar and line charts; C033 does the same for
            // minor grids.
            get { return _mjgrid; }
            set { _mjgrid = value; }
        }
        public bool C033
        {
            get { return _mngrid; }
            set { _mngrid = value; }
        }

        //Data Section
        public string C025
        {
            // Single-series x labels separated by "~C~", for example "Jan~C~Feb~C~Mar". Pie charts
            // use them as slice labels, so there must be at least one label per value.
            get { return _sxlbl; }
            set { _sxlbl = value; }
        }
        public string C026
        {
            // Multi-series x labels: bar and line charts read one "~C~" list shared by all series,
            // while gid 4 reads one "~R~" group per pie.
            get { return _mxlbl; }
            set { _mxlbl = value; }
        }
        public string C027
        {
            // Single-series values separated by "~C~"; a cell that does not parse as a double
            // becomes 0.
            get { return _sylbl; }
            set { _sylbl = value; }
        }
        public string C028
        {
            // Multi-series values, with groups separated by "~R~" and cells by "~C~". For example,
            // "3~C~5~R~4~C~6" gives two series, [3, 5] and [4, 6], or two pies.
            get { return _mylbl; }
            set { _mylbl = value; }
        }
        public string C029
        {
            // Series name for bar and line charts; pie charts show it as the pie's title.
            get { return _slegend; }
            set { _slegend = value; }
        }
        public string C030
        {
            // Names separated by "~C~", one per "~R~" group of C028; fewer names than groups makes
            // the builder index past the array.
            get { return _mlegend; }
            set { _mlegend = value; }
        }
        //Data Section

        private void SetBackColor()
        {
            if (_bcolor.Trim() != "")
            {
                // Color.FromArgb throws for a part outside 0 to 255, such as "300,0,0". The catch
                // then sets the shared color to white instead of keeping the old one.
                try
                {
                    string[] strcolor = _bcolor.Split(new char[] { ',' });
                    if (strcolor.Length == 3)
                    {
                        // The 255 starting values never survive, because int.TryParse writes 0 on
                        // failure; "x,128,128" gives red 0.
                        int redcolor = 255, greencolor = 255, bluecolor = 255;
                        int.TryParse(strcolor[0], out redcolor);
                        int.TryParse(strcolor[1], out greencolor);
                        int.TryParse(strcolor[2], out bluecolor);

                        // BColor is a static field of Globalclass, so every chart
                        // in the process shares it. A blank or non-three-part string leaves
                        // whatever an earlier call set.
                        Globalclass.BColor = Color.FromArgb(redcolor, greencolor, bluecolor);
                    }
                }
                catch { Globalclass.BColor = Color.White; }
            }
        }
        /// <summary>
        /// Parses "r,g,b" into an opaque color. int.TryParse accepts surrounding whitespace, so
        /// "255, 128, 0" gives (255,128,0), and a part that fails to parse counts as 0. Two or four
        /// parts, an empty string, a part such as "256", or a null string all end in black.
        /// </summary>
        private Color GetColor(string rgbstr)
        {
            try
            {
                string[] strcolor = rgbstr.Split(new char[] { ',' });
                if (strcolor.Length == 3)
                {
                    int redcolor = 255, greencolor = 255, bluecolor = 255;
                    int.TryParse(strcolor[0], out redcolor);
                    int.TryParse(strcolor[1], out greencolor);
                    int.TryParse(strcolor[2], out bluecolor);
                    return Color.FromArgb(redcolor, greencolor, bluecolor);
                }
                else
                    return Color.Black;
            }
            catch { return Color.Black; }
        }
        /// <summary>
        /// Every label fill reads Globalclass.BColor, so SetBackColor must run first. A blank font
        /// name leaves that element's current FontSpec in place, and a null one throws.
        /// </summary>
        private void SetFontSpec()
        {
            //Set Title Font
            if (C001.Trim() != "")
            {
                FontSpec titlefontspec = new FontSpec(C001, C002, GetColor(C005), C003, C004, false);
                // The border is hidden and the fill set to the shared background so the text box
                // blends into the chart; the same pattern repeats for each spec below.
                titlefontspec.Border.IsVisible = false;
                titlefontspec.Fill = new Fill(Globalclass.BColor);
                mchartcontrol.GraphPane.Title.FontSpec = titlefontspec;
            }
            //Set XY Title Font
            if (C011.Trim() != "")
            {
                FontSpec xytitlefontspec = new FontSpec(C011, C012, GetColor(C015), C013, C014, false);
                xytitlefontspec.Border.IsVisible = false;
                xytitlefontspec.Fill = new Fill(Globalclass.BColor);
                mchartcontrol.GraphPane.XAxis.Title.FontSpec = mchartcontrol.GraphPane.YAxis.Title.FontSpec = xytitlefontspec;
            }

            //Set Legend Font
            if (C007.Trim() != "")
            {
                FontSpec legendfontspec = new FontSpec(C007, C008, Color.Black, C009, C010, false);
                legendfontspec.Border.IsVisible = false;
                legendfontspec.Fill = new Fill(Globalclass.BColor);
                mchartcontrol.GraphPane.Legend.FontSpec = legendfontspec;
            }

            //Set Label Font
            if (C018.Trim() != "")
            {
                // The x and y specs are built separately so each can take its own angle from C023
                // or C024.
                FontSpec xfontspec = new FontSpec(C018, C019, GetColor(C022), C020, C021, false);
                xfontspec.Border.IsVisible = false;
                xfontspec.Fill = new Fill(Globalclass.BColor);
                xfontspec.Angle = _xlangle;
                mchartcontrol.GraphPane.XAxis.Scale.FontSpec = xfontspec;

                FontSpec yfontspec = new FontSpec(C018, C019, GetColor(C022), C020, C021, false);
                yfontspec.Border.IsVisible = false;
                yfontspec.Fill = new Fill(Globalclass.BColor);
                yfontspec.Angle = _ylangle;
                mchartcontrol.GraphPane.YAxis.Scale.FontSpec = yfontspec;
            }
        }
        /// <summary>
        /// Draws the chart chosen by gid from the stored data strings: 1 bar, 2 multi-bar, 3 pie, 4
        /// multi-pie, 5 line, 6 multi-line. It does nothing before RKA has matched RKQ, and any
        /// other gid leaves the current chart unchanged.
        /// </summary>
        public void C034(int gid)
        {
            if (isAuth != "obnolor")
            { return; }

            switch (gid)
            {
                case 1:
                    CreateBarGraph(_slegend, _sxlbl, _sylbl);
                    break;
                case 2:
                    CreateMultiBarGraph(_mlegend, _mxlbl, _mylbl);
                    break;
                case 3:
                    CreatePieGraph(_slegend, _sxlbl, _sylbl);
                    break;
                case 4:
                    CreateMultiPieGraph(_mlegend, _mxlbl, _mylbl);
                    break;
                case 5:
                    CreateLineGraph(_slegend, _sxlbl, _sylbl);
                    break;
                case 6:
                    CreateMultiLineGraph(_mlegend, _mxlbl, _mylbl);
                    break;
            }
        }
        /// <summary>
        /// Draws one red bar series. SetBackColor must update the shared color before the chart
        /// fill and SetFontSpec read it, and SetFontSpec must follow the new GraphPane because it
        /// writes into that pane. Any exception is swallowed, so bad input can leave a partly built
        /// chart instead of an error.
        /// </summary>
        public void CreateBarGraph(string Legend, string _xlbl, string _ylbl)
        {
            try
            {
                SetBackColor();
                // Replacing the MasterPane drops the panes a previous pie chart added before a
                // single GraphPane is installed.
                mchartcontrol.MasterPane = new MasterPane();
                mchartcontrol.GraphPane = new GraphPane(new Rectangle(0, 0, this.Size.Width, this.Size.Height),
                    "", "", "");

                mchartcontrol.GraphPane.Chart.Fill = new Fill(Globalclass.BColor);

                SetFontSpec();
                mchartcontrol.GraphPane.Title.Text = this._mtitle;
                mchartcontrol.GraphPane.XAxis.Title.Text = this._xtitle;
                mchartcontrol.GraphPane.YAxis.Title.Text = this._ytitle;

                // A Text axis places values at category slots labeled from the x string in order.
                mchartcontrol.GraphPane.XAxis.Type = AxisType.Text;

                string[] arr1 = _xlbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
                mchartcontrol.GraphPane.XAxis.Scale.TextLabels = arr1;
                // Turning MagAuto off keeps values like 25000 from being shown divided by a power
                // of ten, with the factor moved into the axis title.
                mchartcontrol.GraphPane.YAxis.Scale.MagAuto = false;

                string[] arr5 = _ylbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
                double[] values = new double[arr5.Length];

                for (int i = 0; i < arr5.Length; i++)
                {
                    double temp = 0;
                    Double.TryParse(arr5[i], out temp);
                    values[i] = temp;
                }
                // With null x values, ZedGraph numbers the points by position, which lines them up
                // with TextLabels.
                mchartcontrol.GraphPane.AddBar(Legend, null, values, Color.Red);
                mchartcontrol.GraphPane.YAxis.MajorGrid.IsVisible = this._mjgrid;
                mchartcontrol.GraphPane.YAxis.MinorGrid.IsVisible = this._mngrid;
                mchartcontrol.GraphPane.XAxis.MajorGrid.IsVisible = this._mjgrid;
                mchartcontrol.GraphPane.XAxis.MinorGrid.IsVisible = this._mngrid;

                // AxisChange recomputes the scale ranges from the new data, and Refresh then
                // repaints; skipping either leaves stale axes or an old picture.
                mchartcontrol.GraphPane.AxisChange();
                mchartcontrol.Refresh();
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Draws one bar series per "~R~" group, with names taken in order from the "~C~" legend
        /// list and colors from a 14-entry palette. All series share the x labels.
        /// </summary>
        public void CreateMultiBarGraph(string Legend, string _xlbl, string _ylbl)
        {
            try
            {
                SetBackColor();
                mchartcontrol.MasterPane = new MasterPane();
                mchartcontrol.GraphPane = new GraphPane(new Rectangle(0, 0, this.Size.Width, this.Size.Height), "", "", "");
                mchartcontrol.GraphPane.Chart.Fill = new Fill(Globalclass.BColor);

                SetFontSpec();
                mchartcontrol.GraphPane.Title.Text = this._mtitle;
                mchartcontrol.GraphPane.XAxis.Title.Text = this._xtitle;
                mchartcontrol.GraphPane.YAxis.Title.Text = this._ytitle;
                mchartcontrol.GraphPane.XAxis.Type = AxisType.Text;

                string[] arr1 = _xlbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
                mchartcontrol.GraphPane.XAxis.Scale.TextLabels = arr1;
                mchartcontrol.GraphPane.YAxis.Scale.MagAuto = false;

                string[] arr4 = _ylbl.Split(new string[] { "~R~" }, StringSplitOptions.None);
                string[] arr3 = Legend.Split(new string[] { "~C~" }, StringSplitOptions.None);
                Color[] clrar = { Color.Red, Color.Green, Color.Purple, Color.Pink, Color.Navy, Color.Blue, Color.Lime, Color.Maroon, Color.Chocolate, 
                                Color.SandyBrown, Color.Yellow, Color.Violet, Color.Tomato, Color.Wheat};
                // A fifteenth group indexes past clrar, and a group with no legend name indexes
                // past arr3. Either one throws, and the catch ends the method before AxisChange
                // and Refresh.
                for (int ci = 0; ci < arr4.Length; ci++)
                {
                    string[] arr5 = arr4[ci].Split(new string[] { "~C~" }, StringSplitOptions.None);
                    double[] values = new double[arr5.Length];

                    for (int i = 0; i < arr5.Length; i++)
                    {
                        double temp = 0;
                        Double.TryParse(arr5[i], out temp);
                        values[i] = temp;
                    }
                    mchartcontrol.GraphPane.AddBar(arr3[ci], null, values, clrar[ci]);
                }

                // Placing tics between labels sets off each cluster of side-by-side bars.
                mchartcontrol.GraphPane.XAxis.MajorTic.IsBetweenLabels = true;
                mchartcontrol.GraphPane.YAxis.MajorGrid.IsVisible = this._mjgrid;
                mchartcontrol.GraphPane.YAxis.MinorGrid.IsVisible = this._mngrid;
                mchartcontrol.GraphPane.XAxis.MajorGrid.IsVisible = this._mjgrid;
                mchartcontrol.GraphPane.XAxis.MinorGrid.IsVisible = this._mngrid;

                mchartcontrol.GraphPane.AxisChange();
                mchartcontrol.Refresh();
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Draws one pie in its own pane under a master title. There is no try, so a missing label
        /// or a 39th value throws to the host. The pie pane's title uses the legend font and shows
        /// the Legend argument.
        /// </summary>
        public void CreatePieGraph(string Legend, string _xlbl, string _ylbl)
        {
            SetBackColor();
            mchartcontrol.MasterPane = new MasterPane("", new Rectangle(0, 0, this.Size.Width, this.Size.Height));
            // Empties the pane list so the only pane is the one added below.
            mchartcontrol.MasterPane.PaneList.Clear();

            //custom font spec assigned
            FontSpec titlefontspec = new FontSpec(C001, C002, GetColor(C005), C003, C004, false);
            titlefontspec.Border.IsVisible = false;
            titlefontspec.Fill = new Fill(Globalclass.BColor);

            mchartcontrol.MasterPane.Title.FontSpec = titlefontspec;
            mchartcontrol.MasterPane.Title.Text = C006;
            mchartcontrol.MasterPane.Title.IsVisible = true;
            mchartcontrol.MasterPane.Fill = new Fill(Globalclass.BColor);
            mchartcontrol.MasterPane.Margin.All = 1f;
            mchartcontrol.MasterPane.InnerPaneGap = 0.0f;
            mchartcontrol.MasterPane.IsUniformLegendEntries = true;

            GraphPane gp = new GraphPane();

            gp.Fill = new Fill(Globalclass.BColor);
            gp.Chart.Fill = new Fill(Globalclass.BColor);
            gp.Legend.Position = LegendPos.BottomCenter;

            gp.Legend.FontSpec = new FontSpec(C007, C008, Color.Black, C009, C010, false);
            gp.Legend.FontSpec.Border.IsVisible = false;
            gp.Legend.FontSpec.Fill = new Fill(Globalclass.BColor);
            gp.Legend.Fill = new Fill(Globalclass.BColor);

            gp.Title.FontSpec = new FontSpec(C007, C008, Color.Black, C009, C010, false);
            gp.Title.FontSpec.Border.IsVisible = false;
            gp.Title.Text = Legend;
            gp.Title.FontSpec.Fill = new Fill(Globalclass.BColor);

            string[] arr1 = _xlbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
            string[] arr2 = _ylbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
            Color[] clrar = 
                {   Color.Red, Color.Navy, Color.Purple, Color.Pink, Color.Green, Color.Blue, Color.Lime, Color.Maroon, Color.Chocolate, Color.SandyBrown, 
                    Color.Yellow, Color.Violet, Color.Tomato, Color.Wheat, Color.AliceBlue, Color.AntiqueWhite, Color.Aquamarine, Color.Bisque, Color.BlanchedAlmond, 
                    Color.BurlyWood, Color.CornflowerBlue, Color.DarkCyan, Color.DarkKhaki, Color.DarkOrange, Color.DarkSalmon, Color.DimGray, Color.ForestGreen, 
                    Color.Gainsboro, Color.Gold, Color.HotPink, Color.IndianRed, Color.Indigo, Color.Lavender, Color.LightGoldenrodYellow, Color.Magenta, 
                    Color.MediumPurple, Color.MintCream, Color.PapayaWhip
                };
            for (int i = 0; i < arr2.Length; i++)
            {
                double temp = 0;
                Double.TryParse(arr2[i], out temp);
                // Each slice fades from its palette color to white at 45 degrees, with no
                // displacement. arr1[i] must exist, so labels need at least as many cells as
                // values.
                gp.AddPieSlice(temp, clrar[i], Color.White, 45F, 0, arr1[i]);
            }

            mchartcontrol.MasterPane.Add(gp);

            // SetLayout needs a Graphics to measure with; the using block disposes it after layout
            // and AxisChange.
            using (Graphics g = this.CreateGraphics())
            {
                mchartcontrol.MasterPane.SetLayout(g, PaneLayout.ForceSquare);
                mchartcontrol.MasterPane.AxisChange();
            }

            mchartcontrol.ResumeLayout();
            mchartcontrol.Refresh();
        }
        /// <summary>
        /// Draws one pie per "~R~" group of values. Each pie takes its labels from the matching
        /// "~R~" group of _xlbl and its title from the "~C~" legend list, then the panes are laid
        /// out in a grid. Legend and label lists need at least as many groups as the values.
        /// </summary>
        public void CreateMultiPieGraph(string Legend, string _xlbl, string _ylbl)
        {
            SetBackColor();
            mchartcontrol.MasterPane = new MasterPane("", new Rectangle(0, 0, this.Size.Width, this.Size.Height));
            mchartcontrol.MasterPane.PaneList.Clear();


            //custom font spec assigned
            FontSpec titlefontspec = new FontSpec(C001, C002, GetColor(C005), C003, C004, false);
            titlefontspec.Border.IsVisible = false;
            titlefontspec.Fill = new Fill(Globalclass.BColor);

            mchartcontrol.MasterPane.Title.FontSpec = titlefontspec;
            mchartcontrol.MasterPane.Title.Text = C006;
            mchartcontrol.MasterPane.Title.IsVisible = true;
            mchartcontrol.MasterPane.Fill = new Fill(Globalclass.BColor);
            mchartcontrol.MasterPane.Margin.All = 1f;
            mchartcontrol.MasterPane.InnerPaneGap = 1f;
            mchartcontrol.MasterPane.IsUniformLegendEntries = true;

            string[] arr3 = Legend.Split(new string[] { "~C~" }, StringSplitOptions.None);
            string[] arr1 = _xlbl.Split(new string[] { "~R~" }, StringSplitOptions.None);
            string[] arr2 = _ylbl.Split(new string[] { "~R~" }, StringSplitOptions.None);
            Color[] clrar = 
                {   Color.Red, Color.Navy, Color.Purple, Color.Pink, Color.Green, Color.Blue, Color.Lime, Color.Maroon, Color.Chocolate, Color.SandyBrown, 
                    Color.Yellow, Color.Violet, Color.Tomato, Color.Wheat, Color.AliceBlue, Color.AntiqueWhite, Color.Aquamarine, Color.Bisque, Color.BlanchedAlmond, 
                    Color.BurlyWood, Color.CornflowerBlue, Color.DarkCyan, Color.DarkKhaki, Color.DarkOrange, Color.DarkSalmon, Color.DimGray, Color.ForestGreen, 
                    Color.Gainsboro, Color.Gold, Color.HotPink, Color.IndianRed, Color.Indigo, Color.Lavender, Color.LightGoldenrodYellow, Color.Magenta, 
                    Color.MediumPurple, Color.MintCream, Color.PapayaWhip
                };
            for (int i = 0; i < arr2.Length; i++)
            {
                // ic restarts at 0 for every pie, so each pie colors its slices in the same
                // palette order; a pie with more than 38 slices throws.
                int ic = 0;
                GraphPane gp = new GraphPane();

                gp.Fill = new Fill(Globalclass.BColor);
                gp.Chart.Fill = new Fill(Globalclass.BColor);
                gp.Legend.Position = LegendPos.BottomCenter;

                gp.Legend.FontSpec = new FontSpec(C007, C008, Color.Black, C009, C010, false);
                gp.Legend.FontSpec.Border.IsVisible = false;
                gp.Legend.FontSpec.Fill = new Fill(Globalclass.BColor);
                gp.Legend.Fill = new Fill(Globalclass.BColor);

                gp.Title.FontSpec = new FontSpec(C007, C008, Color.Black, C009, C010, false);
                gp.Title.FontSpec.Border.IsVisible = false;
                gp.Title.Text = arr3[i];
                gp.Title.FontSpec.Fill = new Fill(Globalclass.BColor);

                string[] arr5 = arr1[i].Split(new string[] { "~C~" }, StringSplitOptions.None);
                string[] arr7 = arr2[i].Split(new string[] { "~C~" }, StringSplitOptions.None);

                for (int j = 0; j < arr7.Length; j++)
                {
                    double temp = 0;
                    Double.TryParse(arr7[j], out temp);
                    gp.AddPieSlice(temp, clrar[ic], Color.White, 45F, 0, arr5[j]);

                    ic += 1;
                }

                mchartcontrol.MasterPane.Add(gp);
            }

            using (Graphics g = this.CreateGraphics())
            {
                // SetLayout measures with this Graphics and places all pie panes before
                // AxisChange.
                mchartcontrol.MasterPane.SetLayout(g, PaneLayout.SquareColPreferred);
                mchartcontrol.MasterPane.AxisChange();
            }

            mchartcontrol.ResumeLayout();
            mchartcontrol.Refresh();
        }
        /// <summary>
        /// Uses the same pane setup and parsing as CreateBarGraph, but plots a red line whose
        /// symbols are filled white.
        /// </summary>
        public void CreateLineGraph(string Legend, string _xlbl, string _ylbl)
        {
            // Unlike the bar methods, this has no try, so an indexing error reaches the host.
            SetBackColor();
            mchartcontrol.MasterPane = new MasterPane();
            mchartcontrol.GraphPane = new GraphPane(new Rectangle(0, 0, this.Size.Width, this.Size.Height),
                "", "", "");
            mchartcontrol.GraphPane.Chart.Fill = new Fill(Globalclass.BColor);
            SetFontSpec();
            mchartcontrol.GraphPane.Title.Text = this._mtitle;
            mchartcontrol.GraphPane.XAxis.Title.Text = this._xtitle;
            mchartcontrol.GraphPane.YAxis.Title.Text = this._ytitle;
            mchartcontrol.GraphPane.XAxis.Type = AxisType.Text;

            string[] arr1 = _xlbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
            mchartcontrol.GraphPane.XAxis.Scale.TextLabels = arr1;
            mchartcontrol.GraphPane.YAxis.Scale.MagAuto = false;

            string[] arr5 = _ylbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
            double[] values = new double[arr5.Length];

            for (int i = 0; i < arr5.Length; i++)
            {
                double temp = 0;
                Double.TryParse(arr5[i], out temp);
                values[i] = temp;
            }
            LineItem myCurve = mchartcontrol.GraphPane.AddCurve(Legend, null, values, Color.Red);
            myCurve.Symbol.Fill = new Fill(Color.White);          
            mchartcontrol.GraphPane.YAxis.MajorGrid.IsVisible = this._mjgrid;
            mchartcontrol.GraphPane.YAxis.MinorGrid.IsVisible = this._mngrid;
            mchartcontrol.GraphPane.XAxis.MajorGrid.IsVisible = this._mjgrid;
            mchartcontrol.GraphPane.XAxis.MinorGrid.IsVisible = this._mngrid;
            
            mchartcontrol.GraphPane.AxisChange();
            mchartcontrol.Refresh();
        }        
        /// <summary>
        /// Plots one line per "~R~" group, using the same 14-color order as the multi-bar chart.
        /// With no try, a fifteenth group or a missing legend name throws to the host after the
        /// earlier lines are added.
        /// </summary>
        public void CreateMultiLineGraph(string Legend, string _xlbl, string _ylbl)
        {
            SetBackColor();
            mchartcontrol.MasterPane = new MasterPane();
            mchartcontrol.GraphPane = new GraphPane(new Rectangle(0, 0, this.Size.Width, this.Size.Height),
                "", "", "");
            mchartcontrol.GraphPane.Chart.Fill = new Fill(Globalclass.BColor);
            SetFontSpec();
            mchartcontrol.GraphPane.Title.Text = this._mtitle;
            mchartcontrol.GraphPane.XAxis.Title.Text = this._xtitle;
            mchartcontrol.GraphPane.YAxis.Title.Text = this._ytitle;
            mchartcontrol.GraphPane.XAxis.Type = AxisType.Text;

            string[] arr1 = _xlbl.Split(new string[] { "~C~" }, StringSplitOptions.None);
            mchartcontrol.GraphPane.XAxis.Scale.TextLabels = arr1;
            mchartcontrol.GraphPane.YAxis.Scale.MagAuto = false;

            string[] arr3 = Legend.Split(new string[] { "~C~" }, StringSplitOptions.None);
            string[] arr2 = _ylbl.Split(new string[] { "~R~" }, StringSplitOptions.None);
            Color[] clrar = { Color.Red, Color.Green, Color.Purple,  Color.Pink, Color.Navy, Color.Blue, Color.Lime, Color.Maroon, Color.Chocolate, 
                                Color.SandyBrown, Color.Yellow, Color.Violet, Color.Tomato, Color.Wheat
                            };
            for (int ci = 0; ci < arr2.Length; ci++)
            {
                string[] arr5 = arr2[ci].Split(new string[] { "~C~" }, StringSplitOptions.None);
                double[] values = new double[arr5.Length];                

                for (int i = 0; i < arr5.Length; i++)
                {
                    double temp = 0;
                    Double.TryParse(arr5[i], out temp);
                    values[i] = temp;
                }
                LineItem myCurve = mchartcontrol.GraphPane.AddCurve(arr3[ci], null, values, clrar[ci]);
                myCurve.Symbol.Fill = new Fill(Color.White);
            }
            mchartcontrol.GraphPane.YAxis.MajorGrid.IsVisible = this._mjgrid;
            mchartcontrol.GraphPane.YAxis.MinorGrid.IsVisible = this._mngrid;
            mchartcontrol.GraphPane.XAxis.MajorGrid.IsVisible = this._mjgrid;
            mchartcontrol.GraphPane.XAxis.MinorGrid.IsVisible = this._mngrid;

            mchartcontrol.GraphPane.AxisChange();
            mchartcontrol.Refresh();                
        }
        /// <summary>
        /// regasm calls this while registering the assembly; the message is written out and the
        /// exception rethrown so registration reports the failure.
        /// </summary>
        [ComRegisterFunction()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void Register(Type t)
        {
            try
            {
                ActiveXHelper.RegasmRegisterControl(t);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
        }


        /// <summary>
        /// Counterpart that regasm runs on unregistration, with the same write-and-rethrow
        /// handling.
        /// </summary>
        [ComUnregisterFunction()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void Unregister(Type t)
        {
            try
            {
                ActiveXHelper.RegasmUnregisterControl(t);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
        }
        /// <summary>
        /// Component Designer defined Clean up code
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose then releases the
            // child ZedGraph control along with the rest of the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// Do not modify the contents of this method with the Component Designer code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mchartcontrol = new ZedGraphControl();
            this.SuspendLayout();

            // mchartcontrol
            this.mchartcontrol.Dock = DockStyle.Fill;
            this.mchartcontrol.ForeColor = Color.Red;
            this.mchartcontrol.IsEnableHZoom = false;
            this.mchartcontrol.IsEnableVZoom = false;
            this.mchartcontrol.IsShowPointValues = true;
            this.mchartcontrol.Location = new Point(0, 0);
            this.mchartcontrol.Name = "mchartcontrol";
            this.mchartcontrol.ScrollGrace = 0D;
            this.mchartcontrol.ScrollMaxX = 0D;
            this.mchartcontrol.ScrollMaxY = 0D;
            this.mchartcontrol.ScrollMaxY2 = 0D;
            this.mchartcontrol.ScrollMinX = 0D;
            this.mchartcontrol.ScrollMinY = 0D;
            this.mchartcontrol.ScrollMinY2 = 0D;
            this.mchartcontrol.Size = new Size(349, 205);
            this.mchartcontrol.TabIndex = 0;
            this.mchartcontrol.TabStop = false;            
            
            // MCHART
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mchartcontrol);
            this.Name = "MCHART";
            this.Size = new Size(349, 205);
            this.ResumeLayout(false); 
        }
        #endregion        
        
    }
}
