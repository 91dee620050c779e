// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The result code of an online (OMS) operation; 0 is success.</summary>
    public class Error
    {
        public static readonly Error Ok = new Error(0);

        public Error()
        {
        }

        public Error(int code)
        {
            Code = code;
        }

        public int Code { get; set; }

        public bool Failed => Code != 0;

        public bool Succeeded => Code == 0;

        public override string ToString() => "Error " + Code;
    }
}
