namespace System.Drawing.PieChart
{
	/// <summary>
	/// NoShadow is 0 and is the default.
	/// </summary>
	public enum ShadowStyle {NoShadow, UniformShadow, GradualShadow};
   	/// <summary>
   	/// NoEdge is 0, so a default-initialized value draws no edge.
   	/// </summary>
   	public enum EdgeColorType
    {
      /// <summary>An enum constant representing the no edge option.
      /// </summary>
      NoEdge,
      /// <summary>An enum constant representing the SystemColors.Control option.
      /// </summary>
      SystemColor,
      /// <summary>An enum constant representing the SurfaceColor option.
      /// </summary>
      SurfaceColor,
      /// <summary>An enum constant representing the DarkerThanSurface option.
      /// </summary>
      DarkerThanSurface,
      /// <summary>An enum constant representing the DarkerDarkerThanSurface option.
      /// </summary>
      DarkerDarkerThanSurface,
      /// <summary>An enum constant representing the LighterThanSurface option.
      /// </summary>
      LighterThanSurface,
      /// <summary>An enum constant representing the LighterLighterThanSurface
      /// option.
      /// </summary>
      LighterLighterThanSurface,
      /// <summary>An enum constant representing the Contrast option.
      /// </summary>
      Contrast,
      /// <summary>An enum constant representing the EnhancedContrast option.
      /// </summary>
      EnhancedContrast,
      /// <summary>An enum constant representing the FullContrast option.
      /// </summary>
      FullContrast
    }
}
