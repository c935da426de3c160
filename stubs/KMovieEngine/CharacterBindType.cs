// Stand-in for KMovieEngine.CharacterBindType (cast to int and sent to the engine by ActorLookAtPanel).
namespace KMovieEngine
{
    public enum CharacterBindType
    {
        BindNone,
        BindBone,
        BindSocket
    }
}
