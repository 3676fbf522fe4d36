namespace WindowsControlLibrary.RegistryHelper
{
	/// <summary>Group of a setting in the table globalregistry (column eGroup).</summary>
	public enum GlobalGroup
	{
		General = 0,
		DataCache = 1,
		PerformanceLog = 2,
	}
}
