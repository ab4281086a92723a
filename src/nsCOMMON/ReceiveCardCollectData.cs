/*
 * Carries a single card id; a default instance has an id of 0.
 */
namespace nsCommon
{
    public struct ReceiveCardCollectData
    {
        public int id;
    }
}
