namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
   public enum TechnicalStrategyiesIncludedType
   {
      /// <summary>
      /// Values are 2 and 4 rather than 0 and 1, so neither member equals the default of zero.
      /// </summary>
      SecuredTechnicalStrategies = 2,
      NonSecuredTechnicalStrategies = 4,
      NonSecuredStrategies = 5,
      Local = NonSecuredTechnicalStrategies,
      Global = SecuredTechnicalStrategies,
      Shared = NonSecuredTechnicalStrategies,
      AllStrategies = SecuredTechnicalStrategies | NonSecuredTechnicalStrategies,
      PricingColumns = 6
   }

   /// <summary>
   /// Uses the same 2 and 4 values as the strategies enum, one for secured items and one for
   /// non-secured.
   /// </summary>
   public enum CustomColumnsIncludedType
   {
      SecuredCustomColumns = 2,
      NonSecuredCustomColumns = 4,
      Local = NonSecuredCustomColumns,
      Global = SecuredCustomColumns,
      Shared = NonSecuredCustomColumns,
      PricingColumns = 5
   }
}
