// The native half of TFlexTranslationAPI that its managed code calls: the relation records
// (std::vector<int>) that BrepBodyCreator fills for PK_BODY_create_topology.
#include <new>
#include <vector>

typedef std::vector<int> RelationRecord;
static_assert(sizeof(RelationRecord) <= 40, "RelationRecord is declared with Size = 40");

extern "C" {

RelationRecord* GetKPointer(RelationRecord* record) { return new (record) RelationRecord(); }

long long GetLongFromK(RelationRecord* record, int value)
{
    record->push_back(value);
    return (long long)record->size();
}

long long GetLongFromKB(RelationRecord* record) { return (long long)record->size(); }

int* GetIntPointerK(RelationRecord* record) { return record->data(); }

int* GetIntPointerKAt(RelationRecord* record, long long index) { return &(*record)[index]; }

void ReleaseK(RelationRecord* record) { record->~RelationRecord(); }

}
