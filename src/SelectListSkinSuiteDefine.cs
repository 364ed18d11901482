namespace SelectListControl
{
    /// <summary>
    /// Asset names of the default skin pack.
    /// </summary>
    public class SelectListSkinSuiteDefine
    {
        public string RadioSelect { get; } = "SelectListRadioSelect";
        public string CheckboxSelect { get; } = "SelectListCheckboxSelect";
        public string Background { get; } = "SelectListBackground";
        public string Highlight { get; } = "SelectListHighlight";
    }
}
