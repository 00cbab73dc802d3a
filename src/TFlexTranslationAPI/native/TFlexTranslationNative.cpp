// The native half of TFlexTranslationAPI that its managed code calls: the relation records
// (std::vector<int>) that BrepBodyCreator fills for PK_BODY_create_topology.
#include <new>
#include <vector>

typedef std::vector<int> RelationRecord;
static_assert(sizeof(RelationRecord) <= 40, "RelationRecord is declared with Size = 40");

extern "C" {

RelationRecord* CreateRelationRecord(RelationRecord* record) { return new (record) RelationRecord(); }

long long AddToRelationRecord(RelationRecord* record, int value)
{
    record->push_back(value);
    return (long long)record->size();
}

long long CountRelationRecord(RelationRecord* record) { return (long long)record->size(); }

int* GetRelationRecordData(RelationRecord* record) { return record->data(); }

int* GetRelationRecordAt(RelationRecord* record, long long index) { return &(*record)[index]; }

void ReleaseRelationRecord(RelationRecord* record) { record->~RelationRecord(); }

}
