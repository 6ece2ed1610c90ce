namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Gruppe von Feldern in einem Formular, die sich auf- und zuklappen lässt
    /// </summary>
    public interface IParserGroupControl : IParserContainerControl
    {
        /// <summary>zugeklappt: nur die Titelzeile ist zu sehen</summary>
        bool Collapsed { get; set; }
    }
}
