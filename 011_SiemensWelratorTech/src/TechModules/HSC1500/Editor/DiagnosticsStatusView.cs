namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	using TmBase.Editor;

	/// <summary>
	/// View for the diagnostics status
	/// </summary>
	internal class DiagnosticsStatusView : TechAbstractViewDlc<DiagnosticsStatus>
	{
	}
}
