// Stand-in for the Parasolid kernel (pskernel) and the T-FLEX kernel helpers that act on its tags:
// only the functions that TFlexTranslationAPI, its example and its tests call, with the signatures
// that Module1 declares. It keeps the topology that it is given, checks it, and answers queries
// from it. Curve and surface tags come from the host's geometry and are only recorded here.
// Error codes are the stand-in's own; 0 means no error, as in Parasolid.
#include <algorithm>
#include <cmath>
#include <cstdlib>
#include <cstring>
#include <map>
#include <vector>

enum {
    PK_ERROR_no_errors = 0,
    PK_ERROR_not_a_tag = 1,
    PK_ERROR_wrong_entity = 2,
    PK_ERROR_bad_topology = 3,
    PK_ERROR_bad_interval = 4,
    PK_ERROR_bad_field = 5,
};

enum {
    PK_CLASS_point = 3001,
    PK_CLASS_vertex = 5001,
    PK_CLASS_edge = 5002,
    PK_CLASS_loop = 5003,
    PK_CLASS_face = 5004,
    PK_CLASS_shell = 5005,
    PK_CLASS_body = 5006,
    PK_CLASS_attrib = 5201,
};

enum { PK_TOPOL_sense_none = 18540, PK_TOPOL_sense_negative = 18541, PK_TOPOL_sense_positive = 18542 };

struct PK_INTERVAL_t { double value[2]; };
struct PK_VECTOR_t { double coord[3]; };
struct PK_POINT_sf_t { PK_VECTOR_t position; };

struct Entity {
    int cls = 0;                  // 0 once deleted
    int body = 0;                 // the body that a topological entity belongs to
    std::vector<int> children;    // body: shells; shell: faces or edges; face: loops; loop: edges or a vertex; edge: vertices
    std::vector<bool> senses;     // loop: the sense of each edge
    double position[3] = {0, 0, 0};                     // point
    int point = 0;                                      // vertex
    int geometry = 0;                                   // edge: curve; face: surface
    bool sense = true;                                  // face: along the surface's normal
    double interval[2] = {-INFINITY, INFINITY};         // edge
    std::map<long long, int> attribs;                   // definition -> attribute
    std::map<unsigned, std::vector<double>> doubles;    // attribute: field -> values
};

static std::vector<Entity> g_entities(1);

static int make(int cls, int body = 0)
{
    g_entities.emplace_back();
    g_entities.back().cls = cls;
    g_entities.back().body = body;
    return (int)g_entities.size() - 1;
}

static bool is(int tag, int cls)
{
    return tag > 0 && tag < (int)g_entities.size() && g_entities[tag].cls == cls;
}

// The entities of a class below a body, each once, in the order first met.
static std::vector<int> below(int tag, int cls)
{
    std::vector<int> found, stack(1, tag);
    std::vector<bool> seen(g_entities.size());
    while (!stack.empty()) {
        int t = stack.back();
        stack.pop_back();
        if (seen[t])
            continue;
        seen[t] = true;
        if (g_entities[t].cls == cls)
            found.push_back(t);
        const std::vector<int>& c = g_entities[t].children;
        for (auto it = c.rbegin(); it != c.rend(); ++it)
            stack.push_back(*it);
    }
    return found;
}

static int answer(const std::vector<int>& tags, int* n, int** out)
{
    *n = (int)tags.size();
    *out = (int*)malloc(sizeof(int) * (tags.size() + 1));
    if (!tags.empty())
        memcpy(*out, tags.data(), sizeof(int) * tags.size());
    return PK_ERROR_no_errors;
}

// A fin's first and last vertex: an edge's vertices taken along its sense.
static int fin_start(const std::vector<int>& vertices, bool sense) { return sense ? vertices.front() : vertices.back(); }
static int fin_end(const std::vector<int>& vertices, bool sense) { return sense ? vertices.back() : vertices.front(); }

static bool fits(int parent, int child)
{
    switch (parent) {
    case PK_CLASS_shell: return child == PK_CLASS_face;
    case PK_CLASS_face: return child == PK_CLASS_loop;
    case PK_CLASS_loop: return child == PK_CLASS_edge || child == PK_CLASS_vertex;
    case PK_CLASS_edge: return child == PK_CLASS_vertex;
    default: return false;
    }
}

// A copy of an entity and of all below it, in body; copies maps each original to its copy.
static int copy_into(int tag, int body, std::map<int, int>& copies)
{
    auto found = copies.find(tag);
    if (found != copies.end())
        return found->second;
    Entity e = g_entities[tag];
    e.body = body;
    e.attribs.clear();
    for (int& child : e.children)
        child = copy_into(child, body, copies);
    if (e.point) {
        int point = make(PK_CLASS_point);
        memcpy(g_entities[point].position, g_entities[e.point].position, sizeof(double) * 3);
        e.point = point;
    }
    g_entities.push_back(e);
    return copies[tag] = (int)g_entities.size() - 1;
}

static bool same_point(int v1, int v2, double tol)
{
    const Entity &p1 = g_entities[g_entities[v1].point], &p2 = g_entities[g_entities[v2].point];
    if (!g_entities[v1].point || !g_entities[v2].point)
        return false;
    double d = 0;
    for (int i = 0; i < 3; ++i)
        d += (p1.position[i] - p2.position[i]) * (p1.position[i] - p2.position[i]);
    return std::sqrt(d) <= tol;
}

// Whether two edges' end points coincide; *reversed tells that they run opposite ways.
static bool ends_meet(int e1, int e2, double tol, bool* reversed)
{
    const std::vector<int>&a = g_entities[e1].children, &b = g_entities[e2].children;
    *reversed = !(same_point(a.front(), b.front(), tol) && same_point(a.back(), b.back(), tol));
    return !*reversed || (same_point(a.front(), b.back(), tol) && same_point(a.back(), b.front(), tol));
}

// Puts keep in the place of gone throughout body, and deletes gone.
static void replace(int body, int gone, int keep, bool reversed)
{
    for (Entity& e : g_entities) {
        if (e.body != body)
            continue;
        for (size_t k = 0; k < e.children.size(); ++k)
            if (e.children[k] == gone) {
                e.children[k] = keep;
                if (e.cls == PK_CLASS_loop && reversed)
                    e.senses[k] = !e.senses[k];
            }
    }
    if (g_entities[gone].point)
        g_entities[g_entities[gone].point] = Entity();
    g_entities[gone] = Entity();
}

static int find(std::vector<int>& group, int i) { return group[i] == i ? i : group[i] = find(group, group[i]); }

extern "C" {

int PK_BODY_create_topology(int n_topols, const int* classes, int n_relations, const int* parents,
                            const int* children, const int* senses, const void* options, int* body,
                            int* topols, int* n_faults, int* faults)
{
    (void)options;
    (void)faults;
    *body = 0;
    *n_faults = 1;
    std::vector<std::vector<int>> kids(n_topols);
    std::vector<std::vector<bool>> kid_senses(n_topols);
    for (int i = 0; i < n_topols; ++i)
        if (classes[i] < PK_CLASS_vertex || classes[i] > PK_CLASS_shell)
            return PK_ERROR_bad_topology;
    for (int r = 0; r < n_relations; ++r) {
        int p = parents[r], c = children[r];
        if (p < 0 || p >= n_topols || c < 0 || c >= n_topols || !fits(classes[p], classes[c]))
            return PK_ERROR_bad_topology;
        kids[p].push_back(c);
        kid_senses[p].push_back(senses[r] != PK_TOPOL_sense_negative);
    }
    for (int i = 0; i < n_topols; ++i) {
        const std::vector<int>& k = kids[i];
        if (classes[i] == PK_CLASS_edge && (k.empty() || k.size() > 2))
            return PK_ERROR_bad_topology;
        if (classes[i] != PK_CLASS_loop)
            continue;
        if (k.empty() || (classes[k[0]] == PK_CLASS_vertex && k.size() != 1))
            return PK_ERROR_bad_topology;
        for (size_t j = 0; j < k.size() && classes[k[0]] == PK_CLASS_edge; ++j) {
            size_t next = (j + 1) % k.size();
            if (classes[k[next]] != PK_CLASS_edge || kids[k[j]].empty() || kids[k[next]].empty() ||
                fin_end(kids[k[j]], kid_senses[i][j]) != fin_start(kids[k[next]], kid_senses[i][next]))
                return PK_ERROR_bad_topology;
        }
    }
    *body = make(PK_CLASS_body);
    for (int i = 0; i < n_topols; ++i) {
        topols[i] = make(classes[i], *body);
        if (classes[i] == PK_CLASS_shell)
            g_entities[*body].children.push_back(topols[i]);
    }
    for (int i = 0; i < n_topols; ++i) {
        for (int c : kids[i])
            g_entities[topols[i]].children.push_back(topols[c]);
        g_entities[topols[i]].senses = kid_senses[i];
    }
    *n_faults = 0;
    return PK_ERROR_no_errors;
}

int PK_POINT_create(const PK_POINT_sf_t* sf, int* point)
{
    *point = make(PK_CLASS_point);
    memcpy(g_entities[*point].position, sf->position.coord, sizeof(double) * 3);
    return PK_ERROR_no_errors;
}

int PK_VERTEX_attach_points(int n, const int* vertices, const int* points)
{
    for (int i = 0; i < n; ++i)
        if (!is(vertices[i], PK_CLASS_vertex) || !is(points[i], PK_CLASS_point))
            return PK_ERROR_wrong_entity;
    for (int i = 0; i < n; ++i)
        g_entities[vertices[i]].point = points[i];
    return PK_ERROR_no_errors;
}

int PK_EDGE_attach_curves(int n, const int* edges, const int* curves)
{
    for (int i = 0; i < n; ++i)
        if (!is(edges[i], PK_CLASS_edge))
            return PK_ERROR_wrong_entity;
    for (int i = 0; i < n; ++i)
        g_entities[edges[i]].geometry = curves[i];
    return PK_ERROR_no_errors;
}

int PK_FACE_attach_surfs(int n, const int* faces, const int* surfs, const unsigned char* senses)
{
    for (int i = 0; i < n; ++i)
        if (!is(faces[i], PK_CLASS_face))
            return PK_ERROR_wrong_entity;
    for (int i = 0; i < n; ++i) {
        g_entities[faces[i]].geometry = surfs[i];
        g_entities[faces[i]].sense = senses[i] != 0;
    }
    return PK_ERROR_no_errors;
}

// Deleting a body deletes its topology too.
int PK_ENTITY_delete(int n, const int* entities)
{
    for (int i = 0; i < n; ++i)
        if (entities[i] <= 0 || entities[i] >= (int)g_entities.size() || g_entities[entities[i]].cls == 0)
            return PK_ERROR_not_a_tag;
    for (int i = 0; i < n; ++i) {
        if (g_entities[entities[i]].cls == PK_CLASS_body)
            for (Entity& e : g_entities)
                if (e.body == entities[i])
                    e = Entity();
        g_entities[entities[i]] = Entity();
    }
    return PK_ERROR_no_errors;
}

int PK_ENTITY_ask_class(int entity, int* cls)
{
    if (entity <= 0 || entity >= (int)g_entities.size() || g_entities[entity].cls == 0)
        return PK_ERROR_not_a_tag;
    *cls = g_entities[entity].cls;
    return PK_ERROR_no_errors;
}

int PK_MEMORY_free(void* memory)
{
    free(memory);
    return PK_ERROR_no_errors;
}

int PK_BODY_ask_faces(int body, int* n, int** faces)
{
    return is(body, PK_CLASS_body) ? answer(below(body, PK_CLASS_face), n, faces) : PK_ERROR_wrong_entity;
}

int PK_BODY_ask_edges(int body, int* n, int** edges)
{
    return is(body, PK_CLASS_body) ? answer(below(body, PK_CLASS_edge), n, edges) : PK_ERROR_wrong_entity;
}

int PK_BODY_ask_vertices(int body, int* n, int** vertices)
{
    return is(body, PK_CLASS_body) ? answer(below(body, PK_CLASS_vertex), n, vertices) : PK_ERROR_wrong_entity;
}

int PK_FACE_ask_oriented_surf(int face, int* surf, unsigned char* orientation)
{
    if (!is(face, PK_CLASS_face))
        return PK_ERROR_wrong_entity;
    *surf = g_entities[face].geometry;
    *orientation = g_entities[face].sense ? 1 : 0;
    return PK_ERROR_no_errors;
}

int PK_FACE_ask_surf(int face, int* surf)
{
    unsigned char orientation;
    return PK_FACE_ask_oriented_surf(face, surf, &orientation);
}


int PK_EDGE_ask_curve(int edge, int* curve)
{
    if (!is(edge, PK_CLASS_edge))
        return PK_ERROR_wrong_entity;
    *curve = g_entities[edge].geometry;
    return PK_ERROR_no_errors;
}

int PK_EDGE_find_interval(int edge, PK_INTERVAL_t* interval)
{
    if (!is(edge, PK_CLASS_edge))
        return PK_ERROR_wrong_entity;
    memcpy(interval->value, g_entities[edge].interval, sizeof(double) * 2);
    return PK_ERROR_no_errors;
}

// A wire body of one edge on the curve over a bounded interval, with a vertex at each end.
int PK_CURVE_make_wire_body(int curve, PK_INTERVAL_t interval, int* body)
{
    double start = interval.value[0], end = interval.value[1];
    if (!std::isfinite(start) || !std::isfinite(end) || !(start < end))
        return PK_ERROR_bad_interval;
    *body = make(PK_CLASS_body);
    int shell = make(PK_CLASS_shell, *body), edge = make(PK_CLASS_edge, *body);
    int first = make(PK_CLASS_vertex, *body), last = make(PK_CLASS_vertex, *body);
    g_entities[*body].children = {shell};
    g_entities[shell].children = {edge};
    g_entities[edge].children = {first, last};
    g_entities[edge].geometry = curve;
    g_entities[edge].interval[0] = start;
    g_entities[edge].interval[1] = end;
    return PK_ERROR_no_errors;
}

// A sheet body of copies of the faces, with their loops, edges, vertices and points.
int PK_FACE_make_sheet_body(int n_faces, const int* faces, int* body)
{
    for (int i = 0; i < n_faces; ++i)
        if (!is(faces[i], PK_CLASS_face))
            return PK_ERROR_wrong_entity;
    *body = make(PK_CLASS_body);
    int shell = make(PK_CLASS_shell, *body);
    g_entities[*body].children = {shell};
    std::map<int, int> copies;
    for (int i = 0; i < n_faces; ++i) {
        int face = copy_into(faces[i], *body, copies);
        g_entities[shell].children.push_back(face);
    }
    return PK_ERROR_no_errors;
}

// Joins the bodies where an edge of one and an edge of another have end points within
// gap_width of each other. Each joined body has its coincident vertices and edges merged.
int PK_BODY_sew_bodies(int n_bodies, const int* bodies, double gap_width, const void* options,
                       int* n_sewn, int** sewn, int* n_unsewn, int** unsewn, int* n_problems, void** problems)
{
    (void)options;
    for (int i = 0; i < n_bodies; ++i)
        if (!is(bodies[i], PK_CLASS_body))
            return PK_ERROR_wrong_entity;
    std::vector<int> group(n_bodies);
    for (int i = 0; i < n_bodies; ++i)
        group[i] = i;
    bool reversed;
    for (int i = 0; i < n_bodies; ++i)
        for (int j = i + 1; j < n_bodies; ++j)
            for (int a : below(bodies[i], PK_CLASS_edge))
                for (int b : below(bodies[j], PK_CLASS_edge))
                    if (ends_meet(a, b, gap_width, &reversed)) {
                        int ra = find(group, i), rb = find(group, j);
                        group[std::max(ra, rb)] = std::min(ra, rb);
                    }

    std::vector<int> joined, alone;
    for (int i = 0; i < n_bodies; ++i) {
        int root = find(group, i), target = bodies[root];
        if (root == i) {
            bool single = true;
            for (int j = i + 1; j < n_bodies; ++j)
                single = single && find(group, j) != i;
            (single ? alone : joined).push_back(target);
            continue;
        }
        int shell = g_entities[target].children.front();
        for (int other : g_entities[bodies[i]].children) {
            for (int face : g_entities[other].children)
                g_entities[shell].children.push_back(face);
            g_entities[other] = Entity();
        }
        for (Entity& e : g_entities)
            if (e.body == bodies[i])
                e.body = target;
        g_entities[bodies[i]] = Entity();
    }
    for (int body : joined) {
        std::vector<int> vertices = below(body, PK_CLASS_vertex);
        for (size_t i = 0; i < vertices.size(); ++i)
            for (size_t j = 0; j < i; ++j)
                if (g_entities[vertices[j]].cls && same_point(vertices[i], vertices[j], gap_width)) {
                    replace(body, vertices[i], vertices[j], false);
                    break;
                }
        std::vector<int> edges = below(body, PK_CLASS_edge);
        for (size_t i = 0; i < edges.size(); ++i)
            for (size_t j = 0; j < i; ++j)
                if (g_entities[edges[j]].cls && ends_meet(edges[i], edges[j], gap_width, &reversed)) {
                    replace(body, edges[i], edges[j], reversed);
                    break;
                }
    }
    *n_problems = 0;
    *problems = nullptr;
    answer(joined, n_sewn, sewn);
    return answer(alone, n_unsewn, unsewn);
}

// T-FLEX's face orientation check: in each shell, every edge that two faces share must be used
// once in each direction. Starting from the shell's first face, a face whose use of a shared edge
// runs the same way as its neighbour's is reversed: its sense flips, and so do its loops.
void CheckAndReverseFace(int body)
{
    if (!is(body, PK_CLASS_body))
        return;
    for (int shell : g_entities[body].children) {
        std::map<int, std::vector<std::pair<int, bool>>> uses;
        for (int face : g_entities[shell].children)
            for (int loop : g_entities[face].children)
                for (size_t k = 0; k < g_entities[loop].children.size(); ++k)
                    if (is(g_entities[loop].children[k], PK_CLASS_edge))
                        uses[g_entities[loop].children[k]].push_back({face, g_entities[loop].senses[k]});
        std::map<int, bool> flip;
        for (int start : g_entities[shell].children) {
            if (flip.count(start))
                continue;
            flip[start] = false;
            std::vector<int> todo(1, start);
            while (!todo.empty()) {
                int face = todo.back();
                todo.pop_back();
                for (int loop : g_entities[face].children)
                    for (size_t k = 0; k < g_entities[loop].children.size(); ++k)
                        for (auto& use : uses[g_entities[loop].children[k]])
                            if (!flip.count(use.first)) {
                                flip[use.first] = use.second == (g_entities[loop].senses[k] != flip[face]);
                                todo.push_back(use.first);
                            }
            }
        }
        for (auto& f : flip) {
            if (!f.second)
                continue;
            Entity& face = g_entities[f.first];
            face.sense = !face.sense;
            for (int loop : face.children) {
                Entity& l = g_entities[loop];
                std::reverse(l.children.begin(), l.children.end());
                std::reverse(l.senses.begin(), l.senses.end());
                l.senses.flip();
            }
        }
    }
}

// tfpk::Attribute names an attribute definition by its value; the accessor holds the attribute
// of that definition on the entity, made when create is true.
long long* AttachAttributeAccessor(const long long* definition, long long* accessor, int entity, bool create)
{
    if (entity <= 0 || entity >= (int)g_entities.size() || g_entities[entity].cls == 0)
        return nullptr;
    auto found = g_entities[entity].attribs.find(*definition);
    if (found != g_entities[entity].attribs.end()) {
        *accessor = found->second;
        return accessor;
    }
    if (!create)
        return nullptr;
    int attrib = make(PK_CLASS_attrib, g_entities[entity].body);
    g_entities[entity].attribs[*definition] = attrib;
    *accessor = attrib;
    return accessor;
}

// Sets a field of the accessor's attribute to n doubles.
bool SetAttributeDouble(const long long* accessor, unsigned field, unsigned n, const double* values)
{
    if (!is((int)*accessor, PK_CLASS_attrib))
        return false;
    g_entities[*accessor].doubles[field].assign(values, values + n);
    return true;
}

int PK_ATTRIB_ask_doubles(int attrib, int field, int* n, double** doubles)
{
    if (!is(attrib, PK_CLASS_attrib))
        return PK_ERROR_wrong_entity;
    const std::vector<double>& values = g_entities[attrib].doubles[field];
    *n = (int)values.size();
    *doubles = (double*)malloc(sizeof(double) * (values.size() + 1));
    if (!values.empty())
        memcpy(*doubles, values.data(), sizeof(double) * values.size());
    return PK_ERROR_no_errors;
}

}
