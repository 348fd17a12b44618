/*
 * Holds a communication request type and an untyped parameter list that callers fill after
 * construction.
 */
using System.Collections.Generic;

namespace velvaRix
{
    public  class CommRequest
    {

        public eCommRequestType type;
        public List<object> parameters = new List<object>();

        public CommRequest(eCommRequestType t)
        {
            type = t;
        }

    }
}
