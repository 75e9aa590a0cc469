using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;

namespace CALLEREX
{
    /// <summary>
    /// MediaController that stays visible, its Hide function does nothing
    /// </summary>
        public class MyMediaController : MediaController
        {
            public MyMediaController(Context context, IAttributeSet attrs)
                : base(context, attrs)
            {
            }

            public MyMediaController(Context context, bool useFastForward)
                : base(context, useFastForward)
            {
            }
            public MyMediaController(Context context)
                : base(context)
            {
            }
            
            /// <summary>
            /// Not calling base.Hide() keeps the controls visible after the usual timeout and after
            /// touch events.
            /// </summary>
            public override void Hide()
            {
                //do nothing, the controller is never hidden
            }
        }

}
