// Stand-in for Cinemachine's Cinemachine.CinemachineVirtualCamera: a virtual camera with a pipeline.
namespace Cinemachine
{
    /// <summary>A virtual camera whose pipeline stages are components on its object.</summary>
    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        /// <summary>The pipeline stage of type T, added to the camera's object on first ask.</summary>
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase
        {
            T component = GetComponent<T>();
            if (component == null)
                component = gameObject.AddComponent<T>();

            return component;
        }
    }
}
