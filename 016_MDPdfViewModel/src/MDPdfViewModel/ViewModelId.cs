namespace WRM.MDViewModel
{
    /// <summary>
    /// Die Ids, unter denen der Controller (GetViewModel) seine ViewModels bereitstellt
    /// </summary>
    public enum ViewModelId
    {
        /// <summary>die Mängel des Objekts (VmMaengel)</summary>
        ModelMaengel = 10015
    }
}
