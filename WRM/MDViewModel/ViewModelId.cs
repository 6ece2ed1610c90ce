namespace WRM.MDViewModel
{
    /// <summary>
    /// Ids der ViewModels, die der Controller über GetViewModel bereitstellt (ControllerMobile.AddViewModel)
    /// </summary>
    public enum ViewModelId
    {
        /// <summary>
        /// A plain literal; nothing in this enum ties it to the UnitTypeDefs ids.
        /// </summary>
        ModelMaengel = 10015
    }
}
