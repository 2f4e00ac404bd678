using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;

namespace VFD_Soft
{
    public partial class WaveformGraph : UserControl
    {

        public WaveformGraph()
        {
            // Must run before the RangeChanged hook below, since it creates xAxis.
            InitializeComponent();

            // Hook on the range event - for graph drag operations
            xAxis.RangeChanged += xAxis_RangeChanged;
            // and the scroll bar follows the plot area's width
            graph.PlotAreaBoundsChanged += graph_PlotAreaBoundsChanged;
        }
    }
}
