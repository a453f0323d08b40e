/*
 * Declares the six Unity lifecycle callbacks as public methods that implementers must provide.
 */
namespace Nuaj
{
    public interface IMonoBehaviour
    {
        void OnDestroy();
        void Awake();
        void Start();
        void OnEnable();
        void OnDisable();
        void Update();
    }
}
