// Namespaces the site's files import without using anything from them. The library's own files
// only need the declaration; the pages compiled at run time see a namespace only through a
// public type in it, hence the empty marker classes.
namespace ValtaLor.Provider.Tools { }
namespace ValtaLor.Provider.FileStorages { }
namespace ValtaLor.Provider.Web.UI.Pages { }
namespace ValtaLor.Provider.Tag { public static class TagNamespace { } }
namespace ValtaLor.Provider.Chinese { public static class ChineseNamespace { } }
namespace ValtaLor.Config { public static class ConfigNamespace { } }
