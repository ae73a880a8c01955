/*
 * Lets callers subscribe to cell value changes through a CellValueChanged event, raised with the
 * cell context after the base handling.
 */
using System;
using SourceGrid;
using SourceGrid.Cells.Controllers;

namespace Utiles.SourceGrid.Cells.Controllers
{
    public delegate void CellValueChangedEventHandler(CellContext cellContext);

    public class ValueChangedController : ControllerBase
    {
        private CellValueChangedEventHandler _cellValueChangedEvent;

        public override void OnValueChanged(CellContext sender, EventArgs e)
        {
            base.OnValueChanged(sender, e);
            // Copying the delegate first means a handler removed on another thread cannot turn it
            // null between the check and the call.
            CellValueChangedEventHandler handler = _cellValueChangedEvent;
            if (handler != null)
                handler(sender);
        }

        public event CellValueChangedEventHandler CellValueChanged
        {
            add
            {
                CellValueChangedEventHandler handler;
                CellValueChangedEventHandler oldHandler;
                // Lock-free add: build the combined delegate from the current one and store it
                // only if no other thread changed the field in the meantime, otherwise retry.
                do
                {
                    oldHandler = _cellValueChangedEvent;
                    handler = (CellValueChangedEventHandler)Delegate.Combine(oldHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _cellValueChangedEvent, handler, oldHandler) != oldHandler);
            }
            remove
            {
                CellValueChangedEventHandler handler;
                CellValueChangedEventHandler oldHandler;
                // Removal uses the same read, build and compare-exchange retry loop.
                do
                {
                    oldHandler = _cellValueChangedEvent;
                    handler = (CellValueChangedEventHandler)Delegate.Remove(oldHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _cellValueChangedEvent, handler, oldHandler) != oldHandler);
            }
        }
    }
}
