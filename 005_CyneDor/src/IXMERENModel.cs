using EngineInterop;

namespace CyneDor
{
}
