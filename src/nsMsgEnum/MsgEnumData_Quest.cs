namespace nsMsgEnum
{
    public static class MsgEnumData_Quest
    {
        /// <summary>
        /// クエスト用メッセージ番号。MsgEnumData と同じメッセージデータを指す。
        /// クエストごとに 名前, 説明, 報酬, 予備 の4件が MSG_QUES_NAME001 から並ぶ。
        /// </summary>
        public enum eMsgNum
        {
            MSG_QUES_NAME001 = 1510,
        }
    }
}
