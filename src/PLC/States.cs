/*
 * Holds an ink state value and raises OnInkStateChanged, with this instance as sender, whenever a
 * different value is assigned.
 */
namespace Brivono.Dalvarix.Model.PLC
{
    public class States
    {

        public delegate void InkStateChangedEventHandler(object sender, int Value);
        public event InkStateChangedEventHandler OnInkStateChanged;
        int _inkState;
        public int InkState
        {
            get
            {
                return _inkState;
            }
            set
            {
                // Equal assignments are ignored, so handlers see only real changes. The starting
                // value is 0.
                if (value != _inkState)
                {
                    _inkState = value;
                    if (OnInkStateChanged != null)
                        OnInkStateChanged(this, _inkState);
                }
            }
        }
       
        public States()
        {
        }
       
    }

}
