namespace Sage.Business.Security
{
	/// <summary>The relations of one cached object to others, by the others' names.</summary>
	public interface IRelationsServices
	{
		void RemoveAssociationByName(string name);
		bool AssociationExistsByName(string name);
		void AddAssociationByName(string name);
	}
}
