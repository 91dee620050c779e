using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// An editor view as the editor frame drives it: given the parameter model, it makes its
  /// control.
  /// </summary>
  public interface ITfpViewDlc
  {
    void SetDomainClass(DomainClass domainClass);

    Control CreateViewControl();

    void SetVisible(bool visible);

    bool ViewPrintAllowed();
  }
}
