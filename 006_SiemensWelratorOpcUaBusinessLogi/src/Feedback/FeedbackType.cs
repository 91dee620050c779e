/*
 * Separates Ordinary (1) from Complex (2) feedback; CustomMessageBox and MessageBox are aliases of
 * Complex.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    enum FeedbackType
    {
        Ordinary = 1,
        Complex = 2,
        CustomMessageBox = Complex,
        MessageBox = Complex
    }

}
