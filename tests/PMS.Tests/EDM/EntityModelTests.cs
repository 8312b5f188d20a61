/*
 * Compares the Entity Framework models embedded in the DBServices assembly with the generated
 * entity classes, without opening a database. Each EDMType is initialized only to get its entity
 * connection string, and every metadata resource named there is loaded as XML. CSDL entity types
 * and attributed classes are both reduced to one canonical text by the Describe overloads. Any
 * class whose text matches no CSDL entity of the same qualified name is collected, and the list
 * must end up empty.
 */
using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DBServices;
using Xunit;

namespace PMS.Tests.EntityModel
{
    public class EntityModelTests
    {
        /// <summary>
        /// Every element lookup uses this namespace, so a schema written against another EDM
        /// namespace would yield no entity types and all its classes would be reported.
        /// </summary>
        static readonly XNamespace Edm = "http://schemas.microsoft.com/ado/2008/09/edm";

        /// <summary>
        /// Entity Framework cannot load a model under Mono, so this checks what it would match: each
        /// model that EDModel connects is embedded under the names its connection string asks for and
        /// is well-formed, and every entity class stands in a CSDL under its namespace-qualified name
        /// with the same key, scalar properties (with their nullability) and navigation properties.
        /// </summary>
        [Fact]
        public void EveryModelIsEmbeddedAndHoldsTheEntityClassesAsTheyAre()
        {
            var assembly = typeof(EDModel).Assembly;
            var csdl = new List<XElement>();
            foreach (EDMType type in Enum.GetValues(typeof(EDMType)))
            {
                var model = new EDModel(type);
                // Only the metadata part of ConnectionStr is read below, so no database is
                // contacted.
                model.Initialize("Data Source=.;Initial Catalog=ShipManager", false);
                foreach (var resource in new EntityConnectionStringBuilder(model.ConnectionStr).Metadata.Split('|'))
                {
                    var name = resource.Substring("res://*/".Length);
                    using (var stream = assembly.GetManifestResourceStream(name))
                    {
                        Assert.True(stream != null, name + " is not embedded");
                        // XDocument.Load throws on malformed XML, which fails the test. SSDL and
                        // MSL resources get only this check, while CSDL roots are kept for the
                        // comparison.
                        var root = XDocument.Load(stream).Root;
                        if (name.EndsWith(".csdl"))
                            csdl.Add(root);
                    }
                }
            }
            // A lookup is used rather than a dictionary because several models may declare the
            // same qualified name, and a class passes if any of their shapes matches.
            var inModels = csdl.SelectMany(schema => schema.Elements(Edm + "EntityType")
                .Select(e => new { Name = (string)schema.Attribute("Namespace") + "." + (string)e.Attribute("Name"), Shape = Describe(e) }))
                .ToLookup(e => e.Name, e => e.Shape);

            var mismatches = new List<string>();
            foreach (var type in assembly.GetTypes())
            {
                var entity = type.GetCustomAttribute<EdmEntityTypeAttribute>();
                if (entity == null)
                    continue;
                var name = entity.NamespaceName + "." + entity.Name;
                var shape = Describe(type);
                // For a name no model declares, the lookup yields an empty sequence, so the class
                // is reported with nothing after the colon.
                if (!inModels[name].Contains(shape))
                    mismatches.Add(name + " " + shape + " in the models: " + string.Join(" / ", inModels[name]));
            }
            Assert.Empty(mismatches);
        }

        static string Describe(Type type)
        {
            // DeclaredOnly keeps inherited members of the base entity class out, and NonPublic
            // also takes in properties declared with restricted access.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var scalars = properties.Select(p => new { p.Name, Scalar = p.GetCustomAttribute<EdmScalarPropertyAttribute>() }).Where(p => p.Scalar != null).ToList();
            return Describe(scalars.Where(p => p.Scalar.EntityKeyProperty).Select(p => p.Name),
                            scalars.Select(p => p.Name + (p.Scalar.IsNullable ? "?" : "")),
                            properties.Where(p => p.GetCustomAttribute<EdmRelationshipNavigationPropertyAttribute>() != null).Select(p => p.Name));
        }

        static string Describe(XElement entityType)
        {
            // A Property with no Nullable attribute counts as nullable, as in EDM, so only an
            // explicit false drops the question mark.
            return Describe(entityType.Element(Edm + "Key").Elements(Edm + "PropertyRef").Select(p => (string)p.Attribute("Name")),
                            entityType.Elements(Edm + "Property").Select(p => (string)p.Attribute("Name") + ((string)p.Attribute("Nullable") == "false" ? "" : "?")),
                            entityType.Elements(Edm + "NavigationProperty").Select(p => (string)p.Attribute("Name")));
        }

        static string Describe(IEnumerable<string> key, IEnumerable<string> scalars, IEnumerable<string> navigations)
        {
            // Each part is sorted so declaration order does not matter. Key Id, scalars Name
            // (nullable) and Id, and navigation Parts give "key(Id) Id,Name? nav(Parts)".
            return string.Format("key({0}) {1} nav({2})", string.Join(",", key.OrderBy(n => n)), string.Join(",", scalars.OrderBy(n => n)), string.Join(",", navigations.OrderBy(n => n)));
        }
    }
}
