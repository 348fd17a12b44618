/*
 * Carries a general message type and an untyped parameter list, sent through the main dialog.
 */
using System.Collections.Generic;

namespace velvaRix
{
    public class GeneralMessage
    {

        public eGeneralMessageType type;
        public List<object> parameters = new List<object>();

        public GeneralMessage(eGeneralMessageType t)
        {
            type = t;
        }
    }
}
