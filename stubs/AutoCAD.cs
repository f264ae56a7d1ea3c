// Stand-in for AutoCAD's .NET API: the namespaces that ProcessHelper names, declared empty
// so that the library builds without AutoCAD.
namespace Autodesk.AutoCAD.ApplicationServices { }
namespace Autodesk.AutoCAD.DatabaseServices { }
namespace Autodesk.AutoCAD.Geometry { }
namespace Autodesk.AutoCAD.EditorInput { }
namespace Autodesk.AutoCAD.Runtime { }
