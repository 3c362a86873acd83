// Stand-in for the Unity engine's UI button (UnityEngine.UI), a component the menus show and
// hide, and its video player (UnityEngine.Video), whose frame the host advances.
namespace UnityEngine.UI {

	public class Button : Behaviour {
	}
}

namespace UnityEngine.Video {

	public class VideoPlayer : Behaviour {

		public long frame;
	}
}
