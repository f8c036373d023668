/// <summary>碎片合成皮肤: 用 pieceNum 个 pieceId 合成 id</summary>
public class SkinHeroPieceDicItem
{
    public int id;
    public int pieceId;
    public int pieceNum;
}
