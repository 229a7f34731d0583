/*
 * Frame that holds a list of item strings and a selected index, and registers a reserved numeric
 * SelectedIndex parameter when constructed.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public class AdhocSelector : P5AdhocFrame
    {
        private List<string> items = new List<string>();
        /// <summary>
        /// Starts at 0 and is not checked against the item count.
        /// </summary>
        private int selectedIndex;

        public AdhocSelector(P5AdhocContainer owner, AdhocFrameType frameType)
            : base(owner, frameType)
        {
            // Added through AddReservedParam, so every selector carries this parameter from
            // construction on.
            AdhocParam selectedIndexParam = new AdhocParam("SelectedIndex", DataType.dtNumeric);
            GetParameters().AddReservedParam(selectedIndexParam);
        }

        public int GetSelectedIndex()
        {
            return selectedIndex;
        }

        public void SetSelectedIndex(int selectedIndex)
        {
            this.selectedIndex = selectedIndex;
        }

        public List<string> GetItems()
        {
            return items;
        }

        public void SetItems(List<string> items)
        {
            this.items = items;
        }
    }
}
