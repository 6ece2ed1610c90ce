namespace MeldaVex.DBLoader;

// Anwendertyp (ANWENDER.TYP): Server 2, PC-Client 4, mobiles Gerät 5; ausgesetzt 6 und 7
public enum eAnwenderTyp
{
    /// <summary>
    /// These numbers are stored values; a 6 or 7 read from the column casts to an unnamed value of
    /// this enum.
    /// </summary>
    Server = 2,
    Client = 4,
    EndUser = 5
}
