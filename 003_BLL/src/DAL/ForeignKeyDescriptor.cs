/*
 * Plain holder for one row of foreign key metadata, with every attribute kept as a string.
 */
using DevExpress.Data.Filtering;


namespace DAL
{
  public class ForeignKeyDescriptor
  {
      public string constraint_name;
      public string table_name;
      public string field_name;
      public string description;
      public string is_deferrable;
      public string is_deferred;
      public string on_update;
      public string on_delete;
      public string match_type;
      public string references_table;
      public string references_field;
      public string field_position;

      /// <summary>
      /// Returns the constraint name so lists and debuggers show it.
      /// </summary>
      public override string ToString()
      {
          return constraint_name;
      }
  }
}
