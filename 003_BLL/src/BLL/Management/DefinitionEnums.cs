/*
 * Product and variant identifiers, each with Unknown as its default value.
 */
namespace BLL.Management
{
	public enum ProductDefs
	{
		Unknown,
		Pimero,
		WebAccess,
		Project
	}

	public enum ProductVariantDefs
	{
		Unknown,
		PimeroFree,
		Standard,
		Professional,
		StandardUL,
		ProfessionalUL	
	}
}
