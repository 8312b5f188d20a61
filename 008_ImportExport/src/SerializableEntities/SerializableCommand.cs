/*
 * Plain data holder for a command: a date, optional entity identifiers, a reject flag, version
 * numbers and an entity type name, all publicly settable.
 */
using System;
using System.Collections.Generic;

namespace ImportExport.SerializableEntities {
    public class SerializableCommand  {
       public int Id { get; set; }
 public DateTime CommandDate { get; set; }
 public int? EntityTypeId { get; set; }
 public int? IdEntity { get; set; }
 public int? IDEntityOuter { get; set; }
 public bool IsReject { get; set; }
 /// <summary>
 /// The constructor leaves this null until a caller assigns a list.
 /// </summary>
 public List<int> VersionNumberList { get; set; }
 public string EntityType { get; set; }
 public SerializableCommand() {
			
			 }
}
}
