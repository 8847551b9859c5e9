#pragma warning disable 1591

namespace RouletteMysteryMaze {
	
	
	/// <summary>
	///  This should be ReadOnly once legacy designer is removed.
	/// </summary>
	public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
	}
}
#pragma warning restore 1591
