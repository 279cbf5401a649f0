// Stand-in for the Unity engine (UnityEngine namespace): work in progress.
namespace UnityEngine { }
