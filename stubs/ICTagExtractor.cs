// Stand-in for the tag extractor's interop assembly: only the members that AmAcad2021 implements.
namespace BlueCieloECM.InnoCielo.Interop.ICTagExtractor
{
	public enum ictResultCode
	{
	}

	public interface IIcAcadAssets
	{
		ictResultCode UpdateHotspots();
		IIcAssetsCollection get_AssetsCollection(ref ictResultCode ResCode);
		bool CanModifyDrawing { get; }
	}

	public interface IIcAssetsCollection
	{
		int Count { get; }
		int LowBound { get; }
		IIcTagObject this[int Ind] { get; }
		bool CanModifyDrawing { get; }
	}

	public interface IIcTagObject
	{
		string Tag { get; }
		string TagType { get; }
		bool CanModifyDrawing { get; }
		string CoordinateX { get; }
		string CoordinateY { get; }
		bool get_IsPropertyExist(string Name);
		object GetPropertyValue(string Name);
		void SetPropertyValue(string Name, object value);
	}
}

namespace BlueCieloECM.AssetManagement.Models
{
}

namespace BlueCieloECM.AssetManagement.Settings
{
}
