// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.DataBinding
{
    public class ErrorInfo : IErrorInfo
    {
        public string ErrorDescription { get; set; }

        public ErrorState ErrorState { get; set; }


        public string HelpId { get; set; }

        public object[] Params { get; set; }
    }
}
