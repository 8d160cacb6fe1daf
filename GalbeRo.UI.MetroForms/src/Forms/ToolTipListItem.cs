/*
 * Pairs a marker tooltip mode with a readable label, computed once in the constructor from shared
 * label strings and returned by ToString so list controls can display it.
 */
using GalbeRo.WindowsForms;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class ToolTipListItem
    {
        /// <summary>
        /// An entry for the mode, labelled with the mode's display text.
        /// </summary>
        public ToolTipListItem(MarkerTooltipMode tooltipMode)
        {
            TooltipMode = tooltipMode;
            // The label is fixed here, so setting TooltipMode later leaves DisplayLabel unchanged.
            DisplayLabel = GetTooltipMode(tooltipMode);
        }

        public MarkerTooltipMode TooltipMode { get; set; }
        public string DisplayLabel { get; set; }

        public override string ToString()
        {
            return DisplayLabel;
        }

        private string GetTooltipMode(MarkerTooltipMode tooltipMode)
        {
            switch (tooltipMode)
            {
                case MarkerTooltipMode.Always:
                    return GalbeRoLabels.Always;
                case MarkerTooltipMode.OnDemand:
                    return GalbeRoLabels.OnDemand;
                case MarkerTooltipMode.OnMouseOver:
                    return GalbeRoLabels.OnMouseOver;
            }

            // Any mode outside the three handled cases gets an empty label.
            return string.Empty;
        }
    }
}
