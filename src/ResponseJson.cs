/*
 * Holder for one RequestObj, which is stored in m_ReqObj and exposed through the ResObj property.
 */
namespace CGIServer
{
    using CommonLib;

    public class ResponseJson
    {
        private RequestObj m_ReqObj;
        public RequestObj ResObj
        {
            get { return m_ReqObj; }
            set { m_ReqObj = value; }
        }   
    }
}
