using GooglePlayGames.BasicApi;

#if !UNITY_WP8
namespace GooglePlayGames.Native
{
    interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);
        
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
#endif
