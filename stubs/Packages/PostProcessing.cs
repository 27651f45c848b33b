// Stand-in for Unity's post-processing package (UnityEngine.PostProcessing): the camera component
// and a profile whose effect settings each have enabled. Nothing is rendered.
namespace UnityEngine.PostProcessing
{
	public class PostProcessingBehaviour : MonoBehaviour { }

	public class PostProcessingModel
	{
		public bool enabled;
	}

	public class PostProcessingProfile : Object
	{
		public PostProcessingModel bloom = new PostProcessingModel();
		public PostProcessingModel ambientOcclusion = new PostProcessingModel();
		public PostProcessingModel screenSpaceReflection = new PostProcessingModel();
		public PostProcessingModel antialiasing = new PostProcessingModel();
		public PostProcessingModel motionBlur = new PostProcessingModel();
		public PostProcessingModel vignette = new PostProcessingModel();
	}
}
