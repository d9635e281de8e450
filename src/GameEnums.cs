/// <summary>
/// Declares three standalone enums: a list of brand labels, an AND or OR condition choice, and the
/// dirt load and unload destination point kinds.
/// </summary>
public enum Brand
{
    MASH,
    SolviTia,
    Zappy,
    Vair,
    Lornetec,
    Tortavik,
    ZalteNex,
    SelleNex,
    WeldaRo,
    VallaVo,
    BrasaLix,
    DorlaTor,
    PelvoVik,
    Zensaria,
    CalbeTra,
    GarnoVio,
    FenriTor,
    EvreNex,
    DalvaRio,
    TalvoRix,
    CalmeRo
}




public enum ConditionType
{
    AND,
    OR
}




public enum DestinationPointType
{
    ObjectiveTypeDirtLoad,
    ObjectiveTypeDirtUnload
}
