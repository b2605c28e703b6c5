/*
 * Declares a small helper class nested in the main form. It holds a service instance, the form
 * that owns it, and a display time that starts at 2000 and can be changed through a property.
 */
using System.Windows.Forms;
using SourceCode.SmartObjects.Services.Management;
using SourceCode.SmartObjects.Services.Management.ManagementProxy;


namespace SmartObjectServiceTester
{
    public partial class frmSmartObjectServiceTester : Form
    {
        class RefreshDisplay
        {
            private ServiceInstanceInfo _serviceInstance;
            private frmSmartObjectServiceTester _form;
            /// <summary>
            /// Starts at 2000. The DisplayTime property reads and replaces it as is, with no range
            /// check.
            /// </summary>
            private int _displayTime = 2000;

            public RefreshDisplay(ServiceInstanceInfo serviceInstance, frmSmartObjectServiceTester form)
            {
                _serviceInstance = serviceInstance;
                _form = form;
            }

            public int DisplayTime
            {
                get
                {
                    return _displayTime;
                }
                set
                {
                    _displayTime = value;
                }
            }
        }
    }
}
