// The Model. and BLL. prefixes that pages write name the same types as the bare names.
global using BLL = BralaRia.ClassManager.BLL;
global using Model = BralaRia.ClassManager.Model;

// Namespaces that pages import but take no type from.
namespace BralaRia.ClassManager.Dal { }
namespace BralaRia.ClassManager.DALFactory { }
namespace BralaRia.ClassManager.IDAL { }
namespace BralaRia.ClassManager.IBLL { }
namespace BralaRia.ClassManager.RuleDAT { }
namespace BralaRia.ClassManager.LTP.Net.Common { }
namespace BralaRia.ClassManager.Enum { }
namespace BralaRia.ClassManager.Enums { }
namespace BralaRia.ClassManager.Config { }
namespace BralaRia.ClassManager.PubStruct { }
namespace BralaRia.ClassManager.Jk { }
namespace BralaRia.ClassManager.DbUtility { }
namespace BralaRia.ClassManager.DBUtility { }
namespace BralaRia.ClassManager.BLL.call { }
namespace BralaRia.ClassManager.LIB { }
namespace BralaRia.ClassManager.Com { }
namespace BralaRia.ClassManager.WinForm { }
namespace BralaRia.ClassManager.Tool.JSON { }
namespace BralaRia.Lang.Web { }
namespace BralaRia.Lang.Collections { }
namespace BralaRia.Common.Encrypt { }
namespace WapNetSite { }
namespace ClassCollection { }
namespace BralaRia.Games { }
