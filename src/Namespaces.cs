// The project's own namespaces that scripts import and nothing in src/ declares yet.
namespace Happy.AndarBahar { }
namespace Globals { }
namespace Casino { }
namespace Assets.Scripts_Lib { }
namespace Utilities { }
namespace GameDataModel { }
namespace WheelOfFortune { }
namespace ElvoLin { }
namespace ZenvadexGamingAssets { }
