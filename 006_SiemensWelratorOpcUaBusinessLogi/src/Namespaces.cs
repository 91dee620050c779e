// Namespaces of this assembly that files import and that hold no type of their own.

namespace Siemens.Welrator.OpcUa.BusinessLogic.Attributes
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.Application
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.Conversions
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.Core
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.Functions.DataPoint
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.Functions.Node
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base.OMS.Facade
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.BlockInterfaceChangeFilter
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DL
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataExchange
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.Lists
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataModel
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataTypes
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Extensions
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Factories
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Features
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Functions.Report.Evaluation
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.GotoHandler
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Infrastructure.OnlineValuesManagement.AttributeDataProviders
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Infrastructure.OnlineValuesManagement.ValueProviders
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Misc
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.New.Models
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.NodeOptimizer.Base
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.NodeVerifier
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.NodeSetHandlers
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataWelratorNodeTypes.ParameterNodes
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Null
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.OPCUA.TagSelectionWindow.Helper
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.ObjectModel
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles.Model
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Online
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Private
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Properties
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.ConditionService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype.Codesys.Attributes
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype.Signature
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.LibraryService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.ObjectBrowserService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.Online
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.SwServices.CompileServices
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.XrefRuntimeFiles
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.SoftwareStateService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.StructureService
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Structures
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities.LanguageEditorExtension
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Verifier
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Verifier.Base
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.View
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.WelratorDataAdapter
{
}

namespace Siemens.Welrator.OpcUa.Resources.Icon
{
}

namespace Siemens.Welrator.OpcUa.Resources.Texts
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.Context
{
}

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataBlock
{
}

// Imported by a file and holding no type; declared here, as the stand-in would hide System under it.
namespace Siemens.Automation.ObjectFrame.System
{
}
